// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IXMLSerializer).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IXMLSerializer
    {
    }
}
