// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ICircularArc).
namespace ESRI.ArcGIS.Geometry
{
    public interface ICircularArc : ISegment
    {
        IPoint CenterPoint { get; }
        double Radius { get; }
        bool IsCounterClockwise { get; }
    }
}
