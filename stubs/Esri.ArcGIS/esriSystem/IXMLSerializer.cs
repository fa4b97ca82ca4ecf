// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IXMLSerializer).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IXMLSerializer
    {
        string SaveToString(object obj, object Namespaces, IPropertySet Properties);
        object LoadFromString(string fromString, object Namespaces, IPropertySet Properties);
    }
}
