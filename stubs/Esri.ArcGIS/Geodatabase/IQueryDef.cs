// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IQueryDef).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IQueryDef
    {
    }
}
