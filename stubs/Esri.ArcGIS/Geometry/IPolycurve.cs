// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPolycurve).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPolycurve : ICurve
    {
        void Densify(double maxSegmentLength, double maxDeviation);
        void Generalize(double maxAllowableOffset);
        void Smooth(double maxAllowableOffset);
        void SplitAtPoint(IPoint splitPoint, bool projectOnto, bool createPart, out bool SplitHappened, out int newPartIndex, out int newSegmentIndex);
        void SplitAtDistance(double distance, bool asRatio, bool createPart, out bool SplitHappened, out int newPartIndex, out int newSegmentIndex);
    }
}
