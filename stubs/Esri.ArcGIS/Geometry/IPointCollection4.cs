// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPointCollection4).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPointCollection4 : IPointCollection
    {
    }
}
