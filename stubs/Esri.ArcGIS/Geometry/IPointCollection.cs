// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPointCollection).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPointCollection
    {
    }
}
