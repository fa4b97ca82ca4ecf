// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IGeoDatabaseBridge2).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeoDatabaseBridge2
    {
    }
}
