using System;

namespace FOG.Common.Geometry
{
    /// <summary>
    /// A straight line segment in the plane, from (X1, Y1) to (X2, Y2).
    /// </summary>
    public class GeometryLine
    {
        public GeometryLine(double x1, double y1, double x2, double y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
        }

        public double X1 { get; private set; }

        public double Y1 { get; private set; }

        public double X2 { get; private set; }

        public double Y2 { get; private set; }

        public double Length
        {
            get { return Math.Sqrt((X2 - X1) * (X2 - X1) + (Y2 - Y1) * (Y2 - Y1)); }
        }

        /// <summary>
        /// True when the horizontal line at <paramref name="y"/> meets the segment (end points
        /// included).
        /// </summary>
        public bool IsIntersectingYLine(double y)
        {
            return y >= Math.Min(Y1, Y2) && y <= Math.Max(Y1, Y2);
        }

        /// <summary>
        /// X of the segment's point at height <paramref name="y"/>; a horizontal segment gives its
        /// start.
        /// </summary>
        public double GetX(double y)
        {
            if (Y2 == Y1)
            {
                return X1;
            }
            return X1 + (y - Y1) * (X2 - X1) / (Y2 - Y1);
        }

        /// <summary>
        /// True when the two points lie on opposite sides of the line through the segment; a point
        /// on the line separates nothing.
        /// </summary>
        public bool SeparatesTwoPoints(double xA, double yA, double xB, double yB)
        {
            double sideA = (X2 - X1) * (yA - Y1) - (Y2 - Y1) * (xA - X1);
            double sideB = (X2 - X1) * (yB - Y1) - (Y2 - Y1) * (xB - X1);
            return sideA * sideB < 0;
        }

        /// <summary>
        /// Foot of the perpendicular from the point to the segment and the point's distance to it;
        /// -1 (and the foot as NaN) when the foot falls outside the segment.
        /// </summary>
        public double GetNormalParametersIfAny(double x, double y, out double perpendicularX, out double perpendicularY)
        {
            double dx = X2 - X1;
            double dy = Y2 - Y1;
            double squaredLength = dx * dx + dy * dy;
            double t = squaredLength > 0 ? ((x - X1) * dx + (y - Y1) * dy) / squaredLength : 0;
            if (t < 0 || t > 1)
            {
                perpendicularX = double.NaN;
                perpendicularY = double.NaN;
                return -1;
            }
            perpendicularX = X1 + t * dx;
            perpendicularY = Y1 + t * dy;
            return Math.Sqrt((x - perpendicularX) * (x - perpendicularX) + (y - perpendicularY) * (y - perpendicularY));
        }
    }
}
