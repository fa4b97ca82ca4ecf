// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPath).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPath : ICurve
    {
        void Generalize(double maxAllowableOffset);
        void Densify(double maxSegmentLength, double maxDeviation);
    }
}
