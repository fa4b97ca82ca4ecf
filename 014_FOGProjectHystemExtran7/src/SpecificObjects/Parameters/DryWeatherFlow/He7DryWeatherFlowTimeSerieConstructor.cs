/*
 * Builds a sample time series of dry weather flow factors from up to four variation components,
 * covering a day, week, month or year from StartTime. Set the properties first, then call
 * ConstructSampleTimeSerie for a new series or UpdateSampleTimeSerie to refill an existing one. A
 * private iterator yields hourly times, with the first and last clamped to the exact start and
 * end. Each point's value is the product of the hourly factor, the weekend hourly factor (Saturday
 * and Sunday only), the day-of-week factor and the monthly factor. Times off the hour are
 * interpolated linearly between two hours.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.TimeSeries.AbsoluteGeneral;
using FOG.Project.SpecificObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    internal class He7DryWeatherFlowTimeSerieConstructor
    {
        /// <summary>
        /// Day-of-week factors are indexed from this day; it is refreshed from the current culture
        /// on every update.
        /// </summary>
        private DayOfWeek m_firstDayOfWeek;
        public DateTime StartTime { get; set; }
        public He7DryWeatherFlowSampleInterval SampleDuration { get; set; }
        public IHe7DryWeatherFlowVariationComponent DayVariation { get; set; }
        public IHe7DryWeatherFlowVariationComponent WeekendVariation { get; set; }
        public IHe7DryWeatherFlowVariationComponent WeekVariation { get; set; }
        public IHe7DryWeatherFlowVariationComponent YearVariation { get; set; }

        /// <summary>
        /// Construct sample time serie.
        /// </summary>
        /// <returns>Sample time serie.</returns>
        public IFogVisualizableSpecialObject ConstructSampleTimeSerie()
        {
            FogVisualizableSpecialObject sample = new FogVisualizableSpecialObject(new He7AbsoluteGeneralItem(), new He7AbsoluteGeneralFormat());
            UpdateSampleTimeSerie(sample);
            return sample;
        }

        public void UpdateSampleTimeSerie(IFogVisualizableSpecialObject existingSample)
        {
            // Read on every call, so a change of culture takes effect at the next update.
            m_firstDayOfWeek = DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;

            // The sample must wrap a table-based item, or the cast throws InvalidCastException.
            // Existing values are cleared so the refill replaces them.
            IFogTableBasedSpecialItem tableBasedSample = (IFogTableBasedSpecialItem)existingSample.VisualizableObject;
            tableBasedSample.TableValues.Clear();

            var timeIterator = new TimeIntervalIterator(StartTime, SampleDuration);
            InsertValues(tableBasedSample.TableValues, timeIterator);
        }

        private void InsertValues(ITableValues tableValues, TimeIntervalIterator timeIterator)
        {
            while(timeIterator.MoveNext())
            {
                tableValues.AddValue(new He7AbsoluteGeneralPoint()
                {
                    Time = timeIterator.Current,
                    Value = GetAggregatedValueForTime(timeIterator.Current)
                });
            }
        }

        private double GetAggregatedValueForTime(DateTime time)
        {
            // Interpolates linearly between this hour and the next. Example: 08:15 gives factor
            // (15*60)/3600 = 0.25, so the result is 0.75 of the 08:00 value plus 0.25 of the 09:00
            // value. The next hour may fall on another day or month, and that day's or month's
            // factors then apply.
            if(time.Minute > 0 || time.Second > 0)
            {
                double value = GetExactValueForTime(time);
                double value2 = GetExactValueForTime(time.AddHours(1));
                double factor = (time.Minute * 60 + time.Second)/3600.0;
                return value * (1 - factor) + value2 * factor;
            }
            return GetExactValueForTime(time);
        }

        private double GetExactValueForTime(DateTime time)
        {
            // Each missing component contributes 1, so with no components set every value is 1.0.
            // Only the hour, day of week and month of time are used here; minutes play no part.
            double value = 1.0;
            if(DayVariation != null)
            {
                value *= DayVariation[time.Hour].Value;
            }

            if (time.DayOfWeek == DayOfWeek.Sunday || time.DayOfWeek == DayOfWeek.Saturday)
            {
                if (WeekendVariation != null)
                {
                    value *= WeekendVariation[time.Hour].Value;
                }
            }
            if (WeekVariation != null)
            {
                int index = GetFactorIndexForDayOfWeek(time.DayOfWeek);
                value *= WeekVariation[index].Value;
            }
            if (YearVariation != null)
            {
                // January maps to index 0 and December to index 11.
                value *= YearVariation[time.Month - 1].Value;
            }
            return value;
        }

        private int GetFactorIndexForDayOfWeek(DayOfWeek dayOfWeek)
        {
            // Example: with Monday as the first day, Monday gives 0 and Sunday gives 0 - 1 = -1,
            // which wraps to 6.
            int index = dayOfWeek - m_firstDayOfWeek;
            if (index >= 0) { return index; }
            return 7 + index;
        }

        /// <summary>
        /// Enumerates whole hours from StartTime rounded down to EndTime rounded up, and reports
        /// the first and last as the exact StartTime and EndTime. Example: a start of 08:30 with a
        /// Day interval ends at 08:30 the next day. The times are then 08:30, 09:00, ..., 08:00,
        /// and finally 08:30 the next day, 26 points in all.
        /// </summary>
        private class TimeIntervalIterator: IEnumerator<DateTime>
        {
            #region Fields

            private readonly He7DryWeatherFlowSampleInterval m_duration;
            private DateTime m_roundedStartTime;
            private DateTime m_roundedEndTime;

            #endregion

            #region Construction and destruction

            public TimeIntervalIterator(DateTime startTime, He7DryWeatherFlowSampleInterval duration)
            {
                StartTime = startTime;
                m_duration = duration;
                CalculateEndTime();
                CalculateRoundedTimes();
                Reset();
            }

            /// <summary>
            /// Week adds 7 days, while Month and Year use calendar arithmetic, so one month from 31
            /// January ends on the last day of February. Any other interval value throws.
            /// </summary>
            private void CalculateEndTime()
            {
                switch(m_duration)
                {
                    case He7DryWeatherFlowSampleInterval.Day:
                        EndTime = StartTime.AddDays(1);
                        break;
                    case He7DryWeatherFlowSampleInterval.Week:
                        EndTime = StartTime.AddDays(7);
                        break;
                    case He7DryWeatherFlowSampleInterval.Month:
                        EndTime = StartTime.AddMonths(1);
                        break;
                    case He7DryWeatherFlowSampleInterval.Year:
                        EndTime = StartTime.AddYears(1);
                        break;
                    default:
                        throw new InvalidOperationException("Sample interval is not specified");
                }
            }

            private void CalculateRoundedTimes()
            {
                m_roundedStartTime = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, 0, 0);
                m_roundedEndTime = new DateTime(EndTime.Year, EndTime.Month, EndTime.Day, EndTime.Hour, 0, 0);
                // The end is rounded up when it has minutes or seconds, so the partial last hour
                // still yields a point.
                if(EndTime.Minute > 0 || EndTime.Second > 0)
                {
                    m_roundedEndTime = m_roundedEndTime.AddHours(1);
                }
            }
            #endregion

            #region Public properties
            public DateTime StartTime { get; private set; }
            public DateTime EndTime { get; private set; }

            private bool IsBeforeStartTime
            {
                get { return HourSnappedTime < StartTime; }
            }

            private bool IsAfterEndTime
            {
                get { return HourSnappedTime > EndTime; }
            }

            private DateTime HourSnappedTime { get; set; }

            #endregion

            #region IEnumerator implementation
            /// <summary>
            /// The first and last hourly times snap to the exact bounds; all other times pass
            /// through unchanged.
            /// </summary>
            public DateTime Current
            {
                get
                {
                    if(IsBeforeStartTime)
                    {
                        return StartTime;
                    }
                    if(IsAfterEndTime)
                    {
                        return EndTime;
                    }
                    return HourSnappedTime;
                }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                // DateTime.MinValue marks "not started". The first call moves to the rounded start
                // and later calls add one hour. MoveNext returns false once the time passes the
                // rounded end.
                if (HourSnappedTime == DateTime.MinValue)
                {
                    HourSnappedTime = m_roundedStartTime;
                }
                else
                {
                    HourSnappedTime = HourSnappedTime.AddHours(1);
                }
                return HourSnappedTime <= m_roundedEndTime;
            }

            public void Reset()
            {
                HourSnappedTime = DateTime.MinValue;
            }

            public void Dispose()
            { }
            #endregion IEnumerator implementation
        }
    }
}
