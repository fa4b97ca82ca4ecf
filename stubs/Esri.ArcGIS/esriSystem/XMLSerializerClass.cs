// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (XMLSerializerClass).
namespace ESRI.ArcGIS.esriSystem
{
    public class XMLSerializerClass : ESRI.ArcGIS.esriSystem.IXMLSerializer
    {
    }
}
