// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (ToolExecutingEventArgs).
namespace ESRI.ArcGIS.Geoprocessor
{
    public class ToolExecutingEventArgs : System.EventArgs
    {
    }
}
