// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IEnumSchemaLockInfo).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumSchemaLockInfo
    {
    }
}
