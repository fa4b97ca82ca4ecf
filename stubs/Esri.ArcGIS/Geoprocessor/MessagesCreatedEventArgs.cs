// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (MessagesCreatedEventArgs).
namespace ESRI.ArcGIS.Geoprocessor
{
    public class MessagesCreatedEventArgs : System.EventArgs
    {
    }
}
