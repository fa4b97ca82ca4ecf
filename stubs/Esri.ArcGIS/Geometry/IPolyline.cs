// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPolyline).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPolyline : IPolycurve
    {
        void SimplifyNetwork();
        void Simplify();
    }
}
