// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ISchemaLock).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ISchemaLock
    {
    }
}
