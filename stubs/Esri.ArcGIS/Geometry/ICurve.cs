// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ICurve).
namespace ESRI.ArcGIS.Geometry
{
    public interface ICurve
    {
    }
}
