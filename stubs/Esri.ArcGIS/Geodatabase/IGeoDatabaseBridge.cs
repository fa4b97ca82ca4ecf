// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IGeoDatabaseBridge).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeoDatabaseBridge
    {
    }
}
