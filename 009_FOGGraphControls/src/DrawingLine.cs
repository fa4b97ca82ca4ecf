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
            return Start.Y + (End.Y - Start.Y) * (x - Start.X) / (End.X - Start.X);
        }

        /// <summary>
        /// Обрезает отрезок по полосе от fromX до toX.
        /// </summary>
        public void ClipByX(int fromX, int toX)
        {
            int minX = Math.Min(fromX, toX);
            int maxX = Math.Max(fromX, toX);
            Start = ClipPoint(Start, minX, maxX);
            End = ClipPoint(End, minX, maxX);
        }

        private Point ClipPoint(Point point, int minX, int maxX)
        {
            int x = Math.Max(minX, Math.Min(maxX, point.X));
            return x == point.X ? point : new Point(x, (int)Math.Round(GetY(x)));
        }

        /// <summary>
        /// Пересекает ли отрезок прямоугольник (или лежит в нем).
        /// </summary>
        public bool IntersectsRectangleF(RectangleF rectangle)
        {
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
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
                return true;
            return (d1 == 0 && OnSegment(c, d, a)) || (d2 == 0 && OnSegment(c, d, b)) ||
                   (d3 == 0 && OnSegment(a, b, c)) || (d4 == 0 && OnSegment(a, b, d));
        }

        private static double Cross(PointF origin, PointF to, PointF point)
        {
            return (to.X - origin.X) * (double)(point.Y - origin.Y) - (to.Y - origin.Y) * (double)(point.X - origin.X);
        }

        private static bool OnSegment(PointF a, PointF b, PointF point)
        {
            return point.X >= Math.Min(a.X, b.X) && point.X <= Math.Max(a.X, b.X) &&
                   point.Y >= Math.Min(a.Y, b.Y) && point.Y <= Math.Max(a.Y, b.Y);
        }
    }
}
