/*
 * Builds a pipe to be created segment by segment, lets the last point be read or moved, and
 * returns the result as a polyline.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IPipeToCreate
    {
        IPolyline AsPolyline();
    }

    public interface IPipeToCreateEdit : IPipeToCreate
    {
        void AddSegment(ISegment segment);
        int SegmentsCount { get; }
        void RemoveLast();
        ESRI.ArcGIS.Geometry.IPoint GetLastPointCopy();
        void ChangeLastPoint(ESRI.ArcGIS.Geometry.IPoint toPoint);
    }
}
