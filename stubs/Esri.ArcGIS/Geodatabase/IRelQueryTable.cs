// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRelQueryTable).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRelQueryTable
    {
    }
}
