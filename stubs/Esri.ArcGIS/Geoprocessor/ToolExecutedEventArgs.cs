// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (ToolExecutedEventArgs).
namespace ESRI.ArcGIS.Geoprocessor
{
    public class ToolExecutedEventArgs : System.EventArgs
    {
    }
}
