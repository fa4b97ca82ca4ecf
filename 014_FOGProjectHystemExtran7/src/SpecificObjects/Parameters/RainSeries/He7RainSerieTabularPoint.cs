/*
 * Holds one time and optional rain value of a rain series table, and raises OnChanged only when a
 * setter actually changes a value. For ESRI geometry it packs the point into a WKSPointZ, with
 * whole seconds since DateTime.MinValue in X, the rain or a sentinel in Y and zero in Z. Reading
 * back rounds the time to the minute. Equality and the hash code use the same two fields.
 */
using System;
using FOG.Interfaces;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries
{
    internal sealed class He7RainSerieTabularPoint : FogSpecialTablePoint, IHe7RainSerieTabularPoint
    {
        private DateTime m_time;

        private double? m_rain;

        /// <summary>
        /// Stands in Y for a missing rain value; FromEsriPoint treats anything at or below it as
        /// null.
        /// </summary>
        private static double NullRepresentingValue = -1000000000;

        public DateTime Time
        {
            get
            {
                return this.m_time;
            }
            set
            {
                if (this.m_time == value)
                    return;
                this.m_time = value;
                this.OnChanged();
            }
        }

        public double? Rain
        {
            get
            {
                return this.m_rain;
            }
            set
            {
                double? mRain = this.m_rain;
                double? nullable = value;
                // Values count as equal only when both are null or both hold the same number. Null
                // and 0 both give 0 from GetValueOrDefault but differ in HasValue, so that change
                // still fires OnChanged.
                if (mRain.GetValueOrDefault() == nullable.GetValueOrDefault() & mRain.HasValue == nullable.HasValue)
                    return;
                this.m_rain = value;
                this.OnChanged();
            }
        }

        /// <summary>
        /// Creates a shallow copy of this instance.
        /// </summary>
        /// <returns></returns>
        public override IFogSpecialTablePoint Clone()
        {
            return (IFogSpecialTablePoint)new He7RainSerieTabularPoint()
            {
                Time = this.Time,
                Rain = this.Rain
            };
        }

        /// <summary>
        /// Creates a shallow copy of this instance and uses the given 
        /// double formatter to format values
        /// </summary>
        /// <param name="formatter"></param>
        /// <returns></returns>
        public override IFogSpecialTablePoint CloneAndFormat(IFogDoubleFormater formatter)
        {

            return new He7RainSerieTabularPoint()
            {
                Time = this.Time,
                Rain = this.Rain == null ? (double?)null : formatter.ConvertToValidValue((double)this.Rain)
            };
        }

        public override WKSPointZ ToEsriPoint()
        {
            // Integer division by ticks per second drops fractions, so a time 90.7 s after
            // DateTime.MinValue is stored as 90.
            WKSPointZ esriPoint = new WKSPointZ
            {
                X = this.Time.Ticks / 10000000L
            };
            double? rain = this.Rain;
            esriPoint.Y = rain.HasValue ? (double)rain.GetValueOrDefault() : NullRepresentingValue;
            esriPoint.Z = 0.0;
            return esriPoint;
        }

        public override void FromEsriPoint(WKSPointZ point, IFogDoubleFormater formatter)
        {
            var dtTime = new DateTime((long)point.X * 10000000L);
            // Seconds above 30 round up by a minute before the seconds are dropped: 10:15:45
            // becomes 10:16, while 10:15:30 stays 10:15.
            if (dtTime.Second > 30)
            {
                dtTime = dtTime.AddMinutes(1); // minuten runden
            }
            this.Time = new DateTime(dtTime.Year, dtTime.Month, dtTime.Day, dtTime.Hour, dtTime.Minute, 0);
            this.Rain = (point.Y <= NullRepresentingValue) ? (double?)null : formatter.ConvertToValidValue(point.Y);
        }

        /// <summary>
        /// Accepts any IHe7RainSerieTabularPoint, not only this class, and compares exact values.
        /// </summary>
        public override bool Equals(object obj)
        {
            IHe7RainSerieTabularPoint point = obj as IHe7RainSerieTabularPoint;
            if (point == null)
            {
                return false;
            }

            return (   point.Rain == this.Rain
                    && point.Time == this.Time);
        }

        public override int GetHashCode()
        {
            return this.Time.GetHashCode()
                   ^ this.Rain.GetHashCode();
        }
    }
}
