// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ISchemaLock).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ISchemaLock
    {
        void ChangeSchemaLock(esriSchemaLock schemaLock);
        void GetCurrentSchemaLocks(out IEnumSchemaLockInfo schemaLockInfo);
    }
}
