// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IPersistVariant).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IPersistVariant
    {
    }
}
