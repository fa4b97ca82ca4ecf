// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IIndexes).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IIndexes
    {
    }
}
