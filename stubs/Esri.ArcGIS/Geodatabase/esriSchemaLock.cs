// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriSchemaLock).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSchemaLock
    {
        esriSharedSchemaLock = 1,
        esriExclusiveSchemaLock = 2,
    }
}
