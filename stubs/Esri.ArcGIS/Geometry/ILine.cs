// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ILine).
namespace ESRI.ArcGIS.Geometry
{
    public interface ILine : ISegment
    {
        double Angle { get; }
        void PutCoords(IPoint from, IPoint to);
        void QueryCoords(IPoint from, IPoint to);
    }
}
