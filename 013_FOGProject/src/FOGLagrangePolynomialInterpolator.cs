/*
 * Estimates y at any x with a Lagrange-form polynomial built from sample points. Both constructors
 * check the degree, then SortPoints orders the pairs by ascending x and splits them into the X and
 * Y arrays. GetApproximatedValue then sums Y[i] times the basis weight that Interpolate computes,
 * over the first PolynomialDegree points only.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project
{
    public sealed class FOGLagrangePolynomialInterpolator : IFOGInterpolator
    {
        /// <summary>
        /// Throws ArgumentException for a negative degree, a null array or arrays of different
        /// length. The arrays are paired index by index before sorting, so x[i] stays matched with
        /// y[i].
        /// </summary>
        public FOGLagrangePolynomialInterpolator(int polynomialDegree, double[] x, double[] y)
        {
            if (polynomialDegree < 0)
                throw new ArgumentException();
            PolynomialDegree = polynomialDegree;

            if (x == null)
                throw new ArgumentException();
            if (y == null)
                throw new ArgumentException();
            if (x.Length != y.Length)
                throw new ArgumentException("Count of x and y elements are different");

            //На случай, если x и y - не упорядоченные значения
            KeyValuePair<double, double>[] points = new KeyValuePair<double, double>[y.Length];
            
            for (int i = 0; i < points.Length; ++i )
                points[i] = new KeyValuePair<double,double>(x[i],y[i]);            
            
            SortPoints(points);
        }
        /// <summary>
        /// Array.Sort reorders the given array in place, so the caller sees its own points sorted
        /// by x afterwards.
        /// </summary>
        public FOGLagrangePolynomialInterpolator(int polynomialDegree, KeyValuePair<double, double>[] points)
        {
            if (polynomialDegree < 0)
                throw new ArgumentException();
            PolynomialDegree = polynomialDegree;

            if (points == null)
                throw new ArgumentNullException("points");
            
            SortPoints(points);
        }

        public double[] X
        {
            get;
            private set;
        }

        public double[] Y
        {
            get;
            private set;
        }

        public int PolynomialDegree
        {
            get;
            private set;
        }
        /// <summary>
        /// X and Y are replaced with new arrays on each call, so they always hold the same count in
        /// the same sorted order.
        /// </summary>
        private void SortPoints(KeyValuePair<double, double>[] points)
        {
            //Нам нужно, чтобы точки были отсортированы по порядку
            Array.Sort(points, new PointComparer());

            X = new double[points.Length];
            Y = new double[points.Length];

            for (int i = 0; i < points.Length; ++i)
            {
                X[i] = points[i].Key;
                Y[i] = points[i].Value;
            }
        }
        /// <summary>
        /// Basis weight for point i: the product of (x - X[j]) over every j other than i, divided
        /// by the product of (X[i] - X[j]) over the points whose x differs. With points (0,1) and
        /// (1,3), degree 2 and x = 0.5, i = 0 gives -0.5 / -1 = 0.5, and i = 1 gives 0.5 / 1 = 0.5.
        /// </summary>
        private double Interpolate(double x, int i)
        {
            double divider = 1;
            double res = 1;

            for (int j = 0; j < PolynomialDegree; j++)
            {
                if (j != i)
                    divider *= x - X[j];
                if (X[i] != X[j])
                    res *= X[i] - X[j];
            }

            return divider / res;
        }
        /// <summary>
        /// Continuing that example, the result is 1 * 0.5 + 3 * 0.5 = 2. A degree of 0 returns 0. A
        /// degree above the point count makes X[j] throw IndexOutOfRangeException.
        /// </summary>
        public double GetApproximatedValue(double x)
        {
            double res = 0;

            for (int i = 0; i != PolynomialDegree; ++i)
                res += Y[i] * Interpolate(x, i);

            return res;
        }
        /// <summary>
        /// Orders points by x alone; points with equal x keep no defined relative order, because
        /// Array.Sort is not stable.
        /// </summary>
        private class PointComparer : IComparer<KeyValuePair<double, double>>
        {
            public int Compare(KeyValuePair<double, double> x, KeyValuePair<double, double> y)
            {
                return x.Key.CompareTo(y.Key);
            }
        }
    }
}
