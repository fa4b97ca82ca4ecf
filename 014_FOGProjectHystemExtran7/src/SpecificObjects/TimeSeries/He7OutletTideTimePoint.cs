/*
 * One row of the hourly outlet table, holding an integer hour and a water level. Each setter
 * raises OnChanged only when the value really changes. The point converts to an ESRI WKSPointZ
 * with the hour as X and level as Y, and reads such a point back. Equality and hashing use both
 * values.
 */
using System;

using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularData;
using ESRI.ArcGIS.esriSystem;


namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    internal sealed class He7OutletTideTimePoint : FogSpecialTablePoint, IHe7OutletTideTimePoint
    {
        public int Hour
        {
            get { return m_hour; }
            set
            {
                // Skipping equal assignments keeps OnChanged from firing for writes that change
                // nothing.
                if (m_hour == value)
                    return;

                m_hour = value;
                OnChanged();
            }
        }

        public double WaterLevel
        {
            get { return m_waterLevel; }
            set
            {
                if (m_waterLevel == value)
                    return;

                m_waterLevel = value;
                OnChanged();
            }
        }

        public override IFogSpecialTablePoint Clone()
        {
            return new He7OutletTideTimePoint
            {
                Hour = Hour,
                WaterLevel = WaterLevel,
            };
        }

        /// <summary>
        /// Only the water level goes through the formatter; the hour is copied as is.
        /// </summary>
        public override IFogSpecialTablePoint CloneAndFormat(IFogDoubleFormater formatter)
        {
            return new He7OutletTideTimePoint
            {
                Hour = Hour,
                WaterLevel = formatter.ConvertToValidValue(WaterLevel),
            };
        }

        public override WKSPointZ ToEsriPoint()
        {
            // X holds the hour itself, not seconds; Z is always 0.
            return new WKSPointZ
            {
                X = Hour,
                Y = WaterLevel,
                Z = 0,
            };
        }

        public override void FromEsriPoint(WKSPointZ point, IFogDoubleFormater formatter)
        {
            // X skips the formatter and is rounded to the nearest whole hour, midpoints to even:
            // 2.6 gives 3, 2.5 gives 2, 3.5 gives 4.
            Hour = (int)Math.Round(point.X);
            WaterLevel = formatter.ConvertToValidValue(point.Y);
        }

        public override bool Equals(object obj)
        {
            // Compares through the interface, so any IHe7OutletTideTimePoint with the same hour
            // and exactly the same level counts as equal.
            var point = obj as IHe7OutletTideTimePoint;
            if (obj == null || point == null)
                return false;

            return point.WaterLevel == WaterLevel && point.Hour == Hour;
        }

        public override int GetHashCode()
        {
            return Hour.GetHashCode() ^ WaterLevel.GetHashCode();
        }

        private int m_hour;
        private double m_waterLevel;
    }
}
