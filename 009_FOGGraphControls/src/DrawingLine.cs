/*
 * Holds a segment between two integer device points and does the geometry the charts need on it.
 * It can read the Y of its line at a given X, clip it to a vertical band, intersect it with
 * another segment, and test whether it touches a rectangle. Clipping moves an end that lies
 * outside the band onto the band edge along the same line, using GetY, so the segment keeps its
 * slope. Intersection uses a parametric form and rounds to whole pixels. The rectangle test uses
 * orientation signs, with an on-segment check for touching cases.
 */
using System;
using System.Drawing;

namespace FOG.GraphControls
{
    /// <summary>
    /// Отрезок в координатах устройства.
    /// </summary>
    public sealed class DrawingLine
    {
        public DrawingLine(Point start, Point end)
        {
            Start = start;
            End = end;
        }

        public Point Start { get; set; }

        public Point End { get; set; }

        /// <summary>
        /// Y прямой, проходящей через отрезок, при заданном x. Для вертикального отрезка - Y начала.
        /// </summary>
        public double GetY(double x)
        {
            if (End.X == Start.X)
                return Start.Y;
            // Linear interpolation along the whole line, not only the segment: from (0,0) to
            // (10,20), x = 15 gives 30; the product with the double x keeps the division in
            // floating point.
            return Start.Y + (End.Y - Start.Y) * (x - Start.X) / (End.X - Start.X);
        }

        /// <summary>
        /// Обрезает отрезок по полосе от fromX до toX.
        /// </summary>
        public void ClipByX(double fromX, double toX)
        {
            // The band may be given in either order and is rounded to whole pixels: 3.6 and 1.2
            // give minX 1 and maxX 4.
            int minX = (int)Math.Round(Math.Min(fromX, toX));
            int maxX = (int)Math.Round(Math.Max(fromX, toX));
            Start = ClipPoint(Start, minX, maxX);
            End = ClipPoint(End, minX, maxX);
        }

        private Point ClipPoint(Point point, int minX, int maxX)
        {
            int x = Math.Max(minX, Math.Min(maxX, point.X));
            // An end already inside the band is returned unchanged; otherwise it moves to the edge
            // and takes its Y from the line. Start is replaced first, so End's Y comes from the
            // line through the clipped Start, which lies on the same line up to rounding:
            // (0,0)-(10,10) clipped to 2..5 gives (2,2)-(5,5).
            return x == point.X ? point : new Point(x, (int)Math.Round(GetY(x)));
        }

        public void SetStartY(int y)
        {
            Start = new Point(Start.X, y);
        }

        public void SetEndY(int y)
        {
            End = new Point(End.X, y);
        }

        /// <summary>
        /// Точка пересечения двух отрезков или Point.Empty, если они не пересекаются (или параллельны).
        /// </summary>
        public Point GetIntersection(DrawingLine other)
        {
            double x1 = Start.X, y1 = Start.Y, x2 = End.X, y2 = End.Y;
            double x3 = other.Start.X, y3 = other.Start.Y, x4 = other.End.X, y4 = other.End.Y;
            // A zero denominator means the lines are parallel or collinear, and Point.Empty is
            // returned even when collinear segments overlap.
            double denominator = (x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4);
            if (denominator == 0)
                return Point.Empty;
            double t = ((x1 - x3) * (y3 - y4) - (y1 - y3) * (x3 - x4)) / denominator;
            double u = -((x1 - x2) * (y1 - y3) - (y1 - y2) * (x1 - x3)) / denominator;
            // t and u are positions along this segment and the other, 0 at the start and 1 at the
            // end; outside that range the lines cross beyond one of the segments. For
            // (0,0)-(10,10) and (0,10)-(10,0): the denominator is -200, t is 0.5, and the point is
            // (5,5).
            if (t < 0 || t > 1 || u < 0 || u > 1)
                return Point.Empty;
            return new Point((int)Math.Round(x1 + t * (x2 - x1)), (int)Math.Round(y1 + t * (y2 - y1)));
        }

        /// <summary>
        /// Пересекает ли отрезок прямоугольник (или лежит в нем).
        /// </summary>
        public bool IntersectsRectangleF(RectangleF rectangle)
        {
            // If either end lies inside the rectangle, the method answers at once.
            // RectangleF.Contains includes the left and top edges but not the right and bottom
            // ones. Otherwise the segment must cross one of the four sides.
            if (rectangle.Contains(Start) || rectangle.Contains(End))
                return true;
            PointF topLeft = new PointF(rectangle.Left, rectangle.Top);
            PointF topRight = new PointF(rectangle.Right, rectangle.Top);
            PointF bottomLeft = new PointF(rectangle.Left, rectangle.Bottom);
            PointF bottomRight = new PointF(rectangle.Right, rectangle.Bottom);
            return SegmentsIntersect(Start, End, topLeft, topRight) ||
                   SegmentsIntersect(Start, End, topRight, bottomRight) ||
                   SegmentsIntersect(Start, End, bottomRight, bottomLeft) ||
                   SegmentsIntersect(Start, End, bottomLeft, topLeft);
        }

        private static bool SegmentsIntersect(PointF a, PointF b, PointF c, PointF d)
        {
            double d1 = Cross(c, d, a);
            double d2 = Cross(c, d, b);
            double d3 = Cross(a, b, c);
            double d4 = Cross(a, b, d);
            // A proper crossing: each segment's ends lie strictly on opposite sides of the other
            // segment's line.
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
                return true;
            // Touching and collinear cases: a zero cross product puts the point on the other line,
            // and the bounding-box check keeps it within that segment.
            return (d1 == 0 && OnSegment(c, d, a)) || (d2 == 0 && OnSegment(c, d, b)) ||
                   (d3 == 0 && OnSegment(a, b, c)) || (d4 == 0 && OnSegment(a, b, d));
        }

        private static double Cross(PointF origin, PointF to, PointF point)
        {
            // Cross product of origin→to and origin→point, computed in double. It is positive on
            // one side of the line, negative on the other and zero when the points are collinear.
            return (to.X - origin.X) * (double)(point.Y - origin.Y) - (to.Y - origin.Y) * (double)(point.X - origin.X);
        }

        private static bool OnSegment(PointF a, PointF b, PointF point)
        {
            return point.X >= Math.Min(a.X, b.X) && point.X <= Math.Max(a.X, b.X) &&
                   point.Y >= Math.Min(a.Y, b.Y) && point.Y <= Math.Max(a.Y, b.Y);
        }
    }
}
