/*
 * Evaluates a piecewise-linear function through base points whose abscissas never decrease. Add
 * keeps that order, and equal X values are allowed, which stores a vertical step. Get routes x to
 * extrapolation before the first point, to extrapolation after the last point, or to the segment
 * that contains it. Both extrapolations skip a zero-width end pair and use the next pair for the
 * slope.
 */
using System;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Profile.Interpolators
{
    /// <summary>
    /// рудимент, пережиток на заре времени
    /// </summary>
    public sealed class InterruptedLineInterpolator: Interpolator
    {
        /// <summary>
        /// Adds a base point; abscissas must not decrease.
        /// </summary>
        /// <param name="point"></param>
        internal override void Add(IPoint2D point)
        {
            if (Count > 0)
            {
                // Equal abscissas pass here, unlike in LineInterpolator. A smaller X throws and
                // leaves the list unchanged.
                if (m_points[Count - 1].X <= point.X)
                {
                    m_points.Add(point);
                    return;
                }
                throw new ArgumentException(FOG.Common.Properties.Resources.ERROR_INTERPOLATION_ORDER_FAILURE);
            }
            m_points.Add(point);
        }

        #region ѕоиск интерпол€ционного коэффициента k
        /// <summary>
        /// ѕоиск линейной интерпол€ции.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public override double Get(double x)
        {
            var y = 0.0;
            if (Count > 0)
            {
                // x equal to the first abscissa also goes here, and the result is the first Y
                // because x - p1.X is zero.
                if (x <= m_points[0].X)
                {
                    y = ExtrapolateBefore(x);
                }
                else
                {
                    if (x > m_points[Count - 1].X)
                    {
                        y = ExtrapolateAfter(x);
                    }
                    else
                    {
                        // The first segment with left X < x <= right X is used. A zero-width pair
                        // never matches, so at a step the earlier segment wins. For points
                        // (0,0),(2,4),(2,9), x=2 gives 4, and x=1 gives 2.
                        for (var i = 1; i < Count; i++)
                        {
                            if (m_points[i - 1].X < x && x <= m_points[i].X)
                            {
                                y = GetSimpleElementary(m_points[i - 1], m_points[i], x);
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty interpolator has no value to give, so Get throws instead of returning
                // 0.
                throw new ArgumentException(FOG.Common.Properties.Resources.ERROR_INTERRUPTED_LINE_INTERPOLATOR);
            }
            return y;
        }

        /// <summary>
        /// ѕоиск пр€мых.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="x"></param>
        /// <returns></returns>
        private double GetSimpleElementary(IPoint2D p1, IPoint2D p2, double x)
        {
            var y = 0.0;
            if (p1 != null && p2 != null)
            {
                try
                {
                    y = p1.Y + ((p2.Y - p1.Y) * (x - p1.X)) / (p2.X - p1.X);
                }
                catch (Exception)
                {
                    y = (p1.Y + p2.Y) / 2;
                }
            }
            return y;
        }

        /// <summary>
        /// ѕоиск пр€мых до заданной точки.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private double ExtrapolateBefore(double x)
        {
            var p1 = m_points[0];
            if (Count < 2)
            {
                return p1.Y;
            }
            // The line is anchored at the first point, and its slope comes from the first pair, or
            // from the second pair if the first pair shares an X. For points (0,5),(0,7),(2,11),
            // the slope is 2, so x=-1 gives 5 - 2 = 3.
            var p2 = m_points[0];
            var p3 = m_points[1];
            if (Math.Abs(p2.X - p3.X) < double.Epsilon)
            {
                if (Count < 3)
                {
                    return p1.Y;
                }
                p2 = m_points[1];
                p3 = m_points[2];
            }
            // If the fallback pair is also zero-width, the result stays flat at the first Y.
            if (Math.Abs(p3.X - p2.X) < double.Epsilon)
            {
                return p1.Y;
            }
            return p1.Y + (x - p1.X) * (p3.Y - p2.Y) / (p3.X - p2.X);
        }

        /// <summary>
        /// ѕоиск пр€мых после заданной точки.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private double ExtrapolateAfter(double x)
        {
            var p1 = m_points[Count - 1];
            if (Count < 2)
            {
                return p1.Y;
            }
            // This mirrors ExtrapolateBefore, anchoring the line at the last point. For points
            // (0,0),(2,4), x=3 gives 4 + 1·2 = 6.
            var p2 = m_points[Count - 2];
            var p3 = m_points[Count - 1];
            if (Math.Abs(p2.X - p3.X) < double.Epsilon)
            {
                if (Count < 3)
                {
                    return p1.Y;
                }
                p2 = m_points[Count - 3];
                p3 = m_points[Count - 2];
            }
            if (Math.Abs(p3.X - p2.X) < double.Epsilon)
            {
                return p1.Y;
            }
            return p1.Y + (x - p1.X) * (p3.Y - p2.Y) / (p3.X - p2.X);
        }
        #endregion
    }
}
