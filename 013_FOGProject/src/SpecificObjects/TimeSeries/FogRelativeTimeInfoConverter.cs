/*
 * Converts between elapsed-time strings and seconds using TimeSpan, splitting a duration into
 * whole days and the remaining time of day.
 */
using System;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TimeSeries {
    public class FogRelativeTimeInfoConverter : IFogTimeInfoConverter {
        public double GetTimeInSecodsFromString(string timeAsString) {
            TimeSpan newTime;
            // Text that TimeSpan cannot parse becomes 0 instead of an error.
            return !TimeSpan.TryParse(timeAsString, out newTime) ? 0 : newTime.TotalSeconds;
        }

        public string GetTimeAsStringFromSeconds(double timeInSeconds) {
            return TimeSpan.FromSeconds(timeInSeconds).ToString();
        }

        public string GetDatePartAsStringFromSeconds(double timeInSeconds) {
            return TimeSpan.FromSeconds(timeInSeconds).Days.ToString();
        }

        public string GetTimePartAsStringFromSeconds(double timeInSeconds) {
            TimeSpan time = TimeSpan.FromSeconds(timeInSeconds);
            // Days are removed first, so 90000 seconds gives "1" from the date part and a one-hour
            // remainder here.
            return CommonUtils.TimeSpanToString(time.Subtract(TimeSpan.FromDays(time.Days)), true);  //we cannot handle days here
        }
    }
}
