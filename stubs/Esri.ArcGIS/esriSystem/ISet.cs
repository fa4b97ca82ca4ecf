// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (ISet).
namespace ESRI.ArcGIS.esriSystem
{
    public interface ISet
    {
    }
}
