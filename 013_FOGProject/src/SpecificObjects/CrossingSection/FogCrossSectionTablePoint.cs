/*
 * A 2D cross-section table point whose X and Y setters call OnChanged only when the stored value
 * actually changes. It converts to and from ESRI WKSPointZ, ignoring Z when reading and writing Z
 * as 0. It offers plain clones and formatter-converted clones. Equality compares X and Y with any
 * IFogCrossSectionTablePoint.
 */
using FOG.Project.SpecificObjects.TabularData;
using FOG.Interfaces;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Project.SpecificObjects.CrossingSection
{
    public class FogCrossSectionTablePoint : FogSpecialTablePoint, IFogCrossSectionTablePoint
    {
        private double m_x;
        private double m_y;

        public FogCrossSectionTablePoint() { }

        public FogCrossSectionTablePoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public FogCrossSectionTablePoint(IPoint2D point)
        {
            X = point.X;
            Y = point.Y;
        }

        #region IPoint2D

        public double X
        {
            get { return m_x; }
            set
            {
                // The comparison is exact. Because NaN never equals itself, assigning NaN calls
                // OnChanged every time.
                if (m_x == value) return;
                m_x = value;
                OnChanged();
            }
        }

        public double Y
        {
            get { return m_y; }
            set
            {
                if (m_y == value) return;
                m_y = value;
                OnChanged();
            }
        }

        #endregion

        /// <summary>
        /// Goes through the setters of a fresh point whose fields start at 0. OnChanged fires there
        /// for nonzero coordinates only.
        /// </summary>
        public override IFogSpecialTablePoint Clone()
        {
            return new FogCrossSectionTablePoint()
            {
                X = X,
                Y = Y,
            };
        }

        public override IFogSpecialTablePoint CloneAndFormat(IFogDoubleFormater formatter)
        {
            return new FogCrossSectionTablePoint()
            {
                X = formatter.ConvertToValidValue(X),
                Y = formatter.ConvertToValidValue(Y),
            };
        }

        public override WKSPointZ ToEsriPoint()
        {
            return new WKSPointZ()
            {
                X = X,
                Y = Y,
                Z = 0
            };
        }

        public override void FromEsriPoint(WKSPointZ point, IFogDoubleFormater formatter)
        {
            // Both coordinates pass through the setters, so each one that changes raises its own
            // OnChanged.
            X = formatter.ConvertToValidValue(point.X);
            Y = formatter.ConvertToValidValue(point.Y);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is IFogCrossSectionTablePoint))
            {
                return false;
            }
            var other = (IFogCrossSectionTablePoint)obj;
            // Any implementation of the interface can compare equal, not only this class.
            return other.X == X && other.Y == Y;
        }

        public override int GetHashCode()
        {
            // XOR is symmetric, so (1,2) and (2,1) share a hash code.
            return X.GetHashCode() ^ Y.GetHashCode();
        }
    }
}
