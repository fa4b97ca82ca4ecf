using System;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Profile.Interpolators
{
    /// <summary>
    /// Ўаблон дл€ построени€ интерпол€ционных функций
    /// </summary>
    public class LineInterpolator: Interpolator
    {
        /// <summary>
        /// Adds a base point; abscissas must strictly increase.
        /// </summary>
        /// <param name="point"></param>
        internal override void Add(IPoint2D point)
        {
            // Strictly increasing abscissas keep every segment width positive, so the division in
            // GetSimpleElementary never has a zero divisor.
            if (Count > 0)
            {
                if (m_points[Count - 1].X < point.X)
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
        /// ѕоиск любой линейной интерпол€ции.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public override double Get(double x)
        {
            double y = 0.0;
            if (Count > 0)
            {
                // Outside the base range the end segment is extended with its own slope; with a
                // single point the function is constant at that point's Y.
                if (x <= m_points[0].X)
                {
                    y = Count > 1
                            ? GetSimpleElementary(m_points[0], m_points[1], x)
                            : m_points[0].Y;
                }
                else
                {
                    if (x > m_points[Count - 1].X)
                    {
                        y = Count > 1
                            ? GetSimpleElementary(m_points[Count - 2], m_points[Count - 1], x)
                            : m_points[Count - 1].Y;
                    }
                    else
                    {
                        // Segments are half-open on the left, (X[i-1], X[i]], so an x equal to a
                        // base abscissa returns that point's Y exactly.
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
                // Interpolation over no points is an error rather than a default value.
                throw new ArgumentException(FOG.Common.Properties.Resources.ERROR_LINE_INTERPOLATOR);
            }
            return y;
        }

        /// <summary>
        /// ѕр€ма€ интерпол€ци€.
        /// </summary>
        /// <param name="p1">ѕункт р€дом с расчетным - слева</param>
        /// <param name="p2">ѕункт р€дом с расчетным - справа</param>
        /// <param name="x">јбсцисса, значение функции в которой ищетс€</param>
        /// <returns>«начение функции в заданной абсциссе</returns>
        private static double GetSimpleElementary(IPoint2D p1, IPoint2D p2, double x)
        {
            var y = 0.0;
            if (p1 != null && p2 != null)
            {
                try
                {
                    // Example: p1 (0,10), p2 (4,18), x = 1 gives 10 + 8 * 1 / 4 = 12. The same
                    // formula serves extrapolation when x is outside [p1.X, p2.X].
                    y = p1.Y + (p2.Y - p1.Y) * (x - p1.X) / (p2.X - p1.X);
                }
                catch (Exception)
                {
                    y = (p1.Y + p2.Y) / 2;
                }
            }
            return y;
        }

        /// <summary>
        /// ’убова€ интерпол€ци€.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        protected double GetQuadratic(double x)
        {
            return 0.0;
        }           
        #endregion
    }
}
