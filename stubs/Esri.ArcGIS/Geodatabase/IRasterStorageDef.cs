// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterStorageDef).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterStorageDef
    {
    }
}
