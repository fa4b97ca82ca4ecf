// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISegmentCollection).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geometry
{
    public interface ISegmentCollection
    {
        int SegmentCount { get; }
        ISegment get_Segment(int i);
        IndexedProperty<int, ISegment> Segment { get; }
        void AddSegment(ISegment inSegment, ref object before, ref object after);
        void AddSegmentCollection(ISegmentCollection segments);
        void RemoveSegments(int index, int Count, bool closeGap);
        void SegmentsChanged();
        void SetRectangle(IEnvelope inEnvelope);
        void SetCircle(IPoint cp, double circleRadius);
    }
}
