// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IGeometry).
namespace ESRI.ArcGIS.Geometry
{
    public interface IGeometry
    {
    }
}
