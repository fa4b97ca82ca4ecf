// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IXMLSerialize).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IXMLSerialize
    {
    }
}
