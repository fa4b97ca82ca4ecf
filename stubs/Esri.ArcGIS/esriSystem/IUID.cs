// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IUID).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IUID
    {
    }
}
