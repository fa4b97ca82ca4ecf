/*
 * Piecewise-linear interpolation over sample points. Both constructors sort the points by X and
 * copy them into the parallel arrays X and Y; GetApproximatedValue then finds the last node at or
 * below x and draws a straight line to the next node. Values left of the first node take the first
 * Y, and values at or beyond the last node take the last Y.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project
{
    public sealed class FOGSimpleInterpolator : IFOGInterpolator
    {
        public sealed class FunctionalPoint
        {
            public FunctionalPoint(double x, double y)
            {
                X = x;
                Y = y;
            }

            public double X { get; set; }

            public double Y { get; set; }
        }

        public FOGSimpleInterpolator(FunctionalPoint[] points)
        {
            if (points == null)
                throw new ArgumentNullException("points");

            // Array.Sort reorders the caller's array in place.
            SortPoints(points);
        }

        public FOGSimpleInterpolator(double[] x, double[] y)
        {
            if (x == null)
                throw new ArgumentException();

            if (y == null)
                throw new ArgumentException();

            if (x.Length != y.Length)
                throw new ArgumentException("Count of x and y elements are different");

            FunctionalPoint[] points = new FunctionalPoint[y.Length];
            for (int i = 0; i < points.Length; i++)
                points[i] = new FunctionalPoint(x[i], y[i]);

            SortPoints(points);
            // Nulls the temporary point references once their values sit in X and Y.
            Array.Clear(points, 0, points.Length);
        }

        public double[] X { get; private set; }

        public double[] Y { get; private set; }

        private void SortPoints(FunctionalPoint[] points)
        {
            Comparison<FunctionalPoint> comparisn = new Comparison<FunctionalPoint>(Compare);
            Array.Sort(points, comparisn);

            X = new double[points.Length];
            Y = new double[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                this.X[i] = points[i].X;
                this.Y[i] = points[i].Y;
            }
        }

        private static int Compare(FunctionalPoint point1, FunctionalPoint point2)
        {
            // Orders by X alone; Array.Sort is not stable, so points sharing an X end up in no set
            // order.
            return point1.X.CompareTo(point2.X);
        }

        public double GetApproximatedValue(double x)
        {
            //Extrapolate and interpolate function
            int leftIndex = -1, rightIndex = -1; // indexes left and right nodes near value

            // Scans every node, so leftIndex ends on the rightmost node whose X is at or below x
            // in the sorted array.
            for (int i = 0; i < X.Length; i++)
                if (x >= X[i])
                {
                    leftIndex = i;
                    rightIndex = i < X.Length - 1 ? i + 1 : X.Length - 1;
                }

            // X = [0, 10, 20], Y = [0, 5, 15], x = 12: left 1, right 2, giving
            // (12-10)*(15-5)/(20-10)+5 = 7. Here X[right] is above x, so it differs from X[left]
            // and the divisor is not zero.
            if (leftIndex < rightIndex)
                return (x - X[leftIndex]) * (Y[rightIndex] - Y[leftIndex]) / (X[rightIndex] - X[leftIndex]) + Y[leftIndex];
            else
                if (leftIndex == rightIndex)
                {
                    // Both indexes stay -1 when x is below every node, and both equal the last
                    // index when x reaches the last node. With empty arrays the first branch
                    // indexes Y[0] and throws.
                    if (leftIndex == -1)
                        return Y[0];
                    else
                        if (leftIndex == X.Length - 1)
                        return Y[Y.Length - 1];
                }

            return 0;
        }
    }
}
