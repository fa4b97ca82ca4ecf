// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IEnumName).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IEnumName
    {
    }
}
