// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISegment).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISegment : ICurve
    {
        void SplitAtDistance(double distances, bool asRatio, out ISegment fromSegment, out ISegment toSegment);
    }
}
