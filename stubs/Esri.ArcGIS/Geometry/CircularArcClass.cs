// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (CircularArcClass).
using System;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A circular arc, held as the chain of points that follows it closely.</summary>
    public class CircularArcClass : PathClass, ICircularArc, IConstructCircularArc
    {
        private const int StepsPerCircle = 72;

        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryCircularArc;

        public IPoint CenterPoint { get; private set; }
        public double Radius { get; private set; }
        public bool IsCounterClockwise { get; private set; }

        public void ConstructCircle(IPoint CenterPoint, double Radius, bool isCCW)
        {
            this.CenterPoint = PointClass.From(CenterPoint);
            this.Radius = Radius;
            IsCounterClockwise = isCCW;
            m_spatialReference = CenterPoint.SpatialReference;
            var points = Points;
            points.Clear();
            // The arc is stored as 73 vertices, 5 degrees apart. ArcObjects keeps a true curve, so
            // lengths and points here follow chords and come out slightly short.
            for (int i = 0; i <= StepsPerCircle; i++)
            {
                double angle = (isCCW ? 2 : -2) * Math.PI * i / StepsPerCircle;
                points.Add(PointClass.At(CenterPoint.X + Radius * Math.Cos(angle), CenterPoint.Y + Radius * Math.Sin(angle), m_spatialReference));
            }
        }

        public void SplitAtDistance(double distances, bool asRatio, out ISegment fromSegment, out ISegment toSegment)
        {
            var middle = new PointClass();
            QueryPoint(esriSegmentExtension.esriNoExtension, distances, asRatio, middle);
            // Both halves are straight lines from the end points to the split point, unlike
            // ArcObjects, which returns two circular arcs.
            var first = new LineClass();
            first.PutCoords(FromPoint, middle);
            var second = new LineClass();
            second.PutCoords(middle, ToPoint);
            fromSegment = first;
            toSegment = second;
        }

        protected override GeometryBase CreateEmptyCopy() => new CircularArcClass();
    }
}
