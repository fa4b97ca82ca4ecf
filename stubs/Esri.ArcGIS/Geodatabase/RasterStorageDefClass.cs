// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (RasterStorageDefClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class RasterStorageDefClass : ESRI.ArcGIS.Geodatabase.IRasterStorageDef
    {
    }
}
