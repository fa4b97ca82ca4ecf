// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (LineClass).
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A straight segment between two points.</summary>
    public class LineClass : PathClass, Line, IConstructLine
    {
        /// <summary>
        /// LineClass derives from PathClass in this stub, while in ArcObjects LineClass is a
        /// segment class and not a kind of path.
        /// </summary>
        public override esriGeometryType GeometryType => esriGeometryType.esriGeometryLine;

        public double Angle
        {
            get
            {
                var points = Points;
                if (points.Count < 2) return 0;
                return Math.Atan2(points[1].Y - points[0].Y, points[1].X - points[0].X);
            }
        }

        public void PutCoords(IPoint from, IPoint to)
        {
            var points = Points;
            points.Clear();
            points.Add(PointClass.From(from));
            points.Add(PointClass.From(to));
            if (m_spatialReference == null) m_spatialReference = from.SpatialReference;
        }

        public void QueryCoords(IPoint from, IPoint to)
        {
            QueryFromPoint(from);
            QueryToPoint(to);
        }

        public void SplitAtDistance(double distances, bool asRatio, out ISegment fromSegment, out ISegment toSegment)
        {
            var middle = new PointClass();
            QueryPoint(esriSegmentExtension.esriNoExtension, distances, asRatio, middle);
            var first = new LineClass();
            first.PutCoords(FromPoint, middle);
            var second = new LineClass();
            second.PutCoords(middle, ToPoint);
            fromSegment = first;
            toSegment = second;
        }

        /// <summary>The line from "through" along the bisector of the angle from-through-to.</summary>
    public void ConstructAngleBisector(IPoint from, IPoint through, IPoint to, double Length, bool useAcuteAngle)
    {
        double a1 = Math.Atan2(from.Y - through.Y, from.X - through.X);
        double a2 = Math.Atan2(to.Y - through.Y, to.X - through.X);
        double bisector = (a1 + a2) / 2;
        double span = Math.Abs(a1 - a2);
        if (span > Math.PI) span = 2 * Math.PI - span;
        // The mean of the two directions lies in the smaller angle unless they straddle +-pi.
        bool meanIsAcute = Math.Abs(a1 - a2) <= Math.PI;
        if (meanIsAcute != useAcuteAngle) bisector += Math.PI;
        var end = PointClass.At(through.X + Length * Math.Cos(bisector), through.Y + Length * Math.Sin(bisector), through.SpatialReference);
        PutCoords(through, end);
    }

    protected override GeometryBase CreateEmptyCopy() => new LineClass();
    }
}
