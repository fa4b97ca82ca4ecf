// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IXMLSerializeData).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IXMLSerializeData
    {
    }
}
