// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IName).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IName
    {
    }
}
