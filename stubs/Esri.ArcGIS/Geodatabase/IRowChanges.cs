// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRowChanges).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRowChanges
    {
    }
}
