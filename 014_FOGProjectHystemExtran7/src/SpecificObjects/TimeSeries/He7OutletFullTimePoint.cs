/*
 * One row of the time-stamped outlet table, holding a time offset and a water level. Each setter
 * raises OnChanged only when the value really changes. The point converts to an ESRI WKSPointZ,
 * with time in seconds as X and level as Y, and reads such a point back through a formatter.
 * Equality and hashing use both values.
 */
using System;

using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularData;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    internal sealed class He7OutletFullTimePoint : FogSpecialTablePoint, IHe7OutletFullTimePoint
    {
        public TimeSpan Time
        {
            get { return m_time; }
            set
            {
                // Skipping equal assignments keeps OnChanged from firing for writes that change
                // nothing.
                if (m_time == value)
                    return;

                m_time = value;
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
            return new He7OutletFullTimePoint
            {
                Time = Time,
                WaterLevel = WaterLevel,
            };
        }

        /// <summary>
        /// Only the water level goes through the formatter; the time is copied as is.
        /// </summary>
        public override IFogSpecialTablePoint CloneAndFormat(IFogDoubleFormater formatter)
        {
            return new He7OutletFullTimePoint
            {
                Time = Time,
                WaterLevel = formatter.ConvertToValidValue(WaterLevel),
            };
        }

        public override WKSPointZ ToEsriPoint()
        {
            // Z is unused and always written as 0.
            return new WKSPointZ
            {
                X = Time.TotalSeconds,
                Y = WaterLevel,
                Z = 0,
            };
        }

        public override void FromEsriPoint(WKSPointZ point, IFogDoubleFormater formatter)
        {
            // X is formatted before it becomes seconds: with a two-decimal formatter, 90.456
            // becomes 90.46 seconds.
            Time = TimeSpan.FromSeconds(formatter.ConvertToValidValue(point.X));
            WaterLevel = formatter.ConvertToValidValue(point.Y);
        }

        public override bool Equals(object obj)
        {
            // Compares through the interface, so any IHe7OutletFullTimePoint with exactly the same
            // time and level counts as equal.
            var point = obj as IHe7OutletFullTimePoint;
            if (obj == null || point == null)
                return false;

            return point.WaterLevel == WaterLevel && point.Time == Time;
        }

        public override int GetHashCode()
        {
            // Equal points have equal time and level, so they get equal hashes, which keeps this
            // consistent with Equals.
            return Time.GetHashCode() ^ WaterLevel.GetHashCode();
        }

        private TimeSpan m_time;
        private double m_waterLevel;
    }
}
