// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ISchemaLockInfo).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ISchemaLockInfo
    {
        esriSchemaLock SchemaLockType { get; }
        string TableName { get; }
        string UserName { get; }
    }
}
