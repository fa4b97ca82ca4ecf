// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IGeometryDef).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeometryDef
    {
    }
}
