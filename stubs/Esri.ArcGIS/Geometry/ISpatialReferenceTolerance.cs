// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISpatialReferenceTolerance).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReferenceTolerance
    {
        double XYTolerance { get; set; }
        double ZTolerance { get; set; }
        double MTolerance { get; set; }
        void SetDefaultXYTolerance();
    }
}
