// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPolycurve).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPolycurve
    {
    }
}
