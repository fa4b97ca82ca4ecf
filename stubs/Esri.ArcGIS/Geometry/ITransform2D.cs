// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ITransform2D).
namespace ESRI.ArcGIS.Geometry
{
    public interface ITransform2D
    {
    }
}
