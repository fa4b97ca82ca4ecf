// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ITransformation).
namespace ESRI.ArcGIS.Geometry
{
    public interface ITransformation
    {
    }
}
