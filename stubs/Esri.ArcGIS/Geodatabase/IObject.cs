// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IObject).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IObject
    {
    }
}
