// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (ProgressChangedEventArgs).
namespace ESRI.ArcGIS.Geoprocessor
{
    public class ProgressChangedEventArgs : System.EventArgs
    {
    }
}
