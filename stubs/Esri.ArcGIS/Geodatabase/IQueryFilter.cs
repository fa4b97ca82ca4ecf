// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IQueryFilter).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IQueryFilter
    {
    }
}
