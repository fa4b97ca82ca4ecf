// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPolygon).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPolygon : IPolycurve
    {
        int ExteriorRingCount { get; }
        void Close();
        void SimplifyPreserveFromTo();
        void Simplify();
    }
}
