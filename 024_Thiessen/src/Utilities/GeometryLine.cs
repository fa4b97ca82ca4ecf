using System;

namespace Thiessen.Utilities
{
    /// <summary>
    /// A straight line between two coordinate pairs.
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

        public double X1 { get; }

        public double Y1 { get; }

        public double X2 { get; }

        public double Y2 { get; }

        public double Length
        {
            get { return Distance(X1, Y1, X2, Y2); }
        }

        /// <summary>
        /// The euclidean distance between two coordinate pairs.
        /// </summary>
        public static double Distance(double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
