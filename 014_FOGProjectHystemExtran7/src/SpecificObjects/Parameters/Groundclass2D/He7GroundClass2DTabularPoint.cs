/*
 * Stores one row of a roughness table: a water level and the Manning–Strickler value that applies
 * at it. Each setter raises the base change notification only when the stored value differs. The
 * point maps to and from an ESRI WKSPointZ with water level on X and roughness on Y, so plotted
 * curves and grid rows share one layout.
 */
using FOG.Interfaces;
using FOG.Project.Properties;
using FOG.Project.SpecificObjects.TabularData;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D
{
    internal sealed class He7GroundClass2DTabularPoint : FogSpecialTablePoint, IHe7Groundclass2DTabularPoint
    {
        #region Properties

        private double m_waterlevel;

        public double Waterlevel
        {
            get
            {
                return this.m_waterlevel;
            }
            set
            {
                // Exact double comparison, so writing the same value again raises no change
                // notification.
                if (this.m_waterlevel == value)
                {
                    return;
                }

                this.m_waterlevel = value;
                base.OnChanged();
            }
        }

        private double m_manningStrickler;

        public double ManningStricklerValue
        {
            get
            {
                return this.m_manningStrickler;
            }
            set
            {
                if (this.m_manningStrickler == value)
                {
                    return;
                }

                this.m_manningStrickler = value;
                base.OnChanged();
            }
        }

        #endregion

        #region IFogSpecialTablePoint implementation

        public override IFogSpecialTablePoint Clone()
        {
            // Copies the values as stored, without passing them through a formatter.
            return new He7GroundClass2DTabularPoint
                        {
                            Waterlevel = Waterlevel,
                            ManningStricklerValue = ManningStricklerValue
                        };
        }

        public override IFogSpecialTablePoint CloneAndFormat(IFogDoubleFormater formatter)
        {
            // Unlike Clone, each value is passed through the formatter, so the copy may differ
            // from the source.
            return new He7GroundClass2DTabularPoint
                        {
                            Waterlevel = formatter.ConvertToValidValue(Waterlevel),
                            ManningStricklerValue = formatter.ConvertToValidValue(ManningStricklerValue)
                        };
        }

        public override WKSPointZ ToEsriPoint()
        {
            return new WKSPointZ { X = Waterlevel, Y = ManningStricklerValue, Z = 0 };
        }

        public override void FromEsriPoint(WKSPointZ point, IFogDoubleFormater formatter)
        {
            // Each coordinate is converted by the formatter before it is set, and Z is ignored.
            Waterlevel = formatter.ConvertToValidValue(point.X);
            ManningStricklerValue = formatter.ConvertToValidValue(point.Y);
        }

        #endregion
    }
}
