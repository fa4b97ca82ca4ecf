// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IXMLSerialize).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IXMLSerialize
    {
        void Deserialize(IXMLSerializeData data);
        void Serialize(IXMLSerializeData data);
    }
}
