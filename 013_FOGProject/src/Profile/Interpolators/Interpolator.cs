using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.Profile.Interpolators
{ 
    /// <summary>
    /// ѕоиск интерпол€ционного коэффициента k
    /// </summary>
    public abstract class Interpolator
    {
        /// <summary>
        /// Base points of the interpolation.
        /// </summary>
        internal List<IPoint2D> m_points = new List<IPoint2D>();

        /// <summary>
        /// Adds a base point.
        /// </summary>
        /// <param name="point"></param>
        internal abstract void Add(IPoint2D point);

        /// <summary>
        /// Base point by index, or null if the index is out of range.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        internal IPoint2D this[int index]
        {
            get
            {
                // Out-of-range indexes give null instead of throwing, so callers must check the
                // result.
                if (index < 0 || index >= Count)
                {
                    return null;
                }
                return m_points[index];
            }
        }

        /// <summary>
        /// Number of base points.
        /// </summary>
        public int Count
        {
            get { return m_points.Count; }
        }

        #region ÷почка
        /// <summary>
        /// ѕоиск списка базовых точек.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IPoint2D> GetBasePoints()
        {
            // The live list is returned, so a caller that casts it back can change the base points
            // and bypass the order check in Add.
            return m_points;
        }
        #endregion

        /// <summary>
        /// Removes all base points.
        /// </summary>
        public void Clear()
        {
            m_points.Clear();
        }
        
        #region ћетоды интерпол€ции
        /// <summary>
        /// ѕоиск линейной интерпол€ции.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public virtual double Get(double x)
        {
            // The base class has no interpolation and yields 0 for any x; derived classes override
            // this.
            return 0.0;
        }
        #endregion
    }
}
