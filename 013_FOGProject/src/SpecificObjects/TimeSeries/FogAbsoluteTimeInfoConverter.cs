using System;
using System.Globalization;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TimeSeries {
    public class FogAbsoluteTimeInfoConverter : IFogTimeInfoConverter {
        public double GetTimeInSecodsFromString(string timeAsString) {
            // Parsing uses the current culture, and malformed text throws instead of returning
            // zero.
            DateTime parsed = DateTime.Parse(timeAsString);
            // Integer division by ticks per second drops the fraction, so 12:00:00.7 gives the
            // same seconds as 12:00:00.
            return parsed.Ticks / 10000000L;
        }

        public string GetTimeAsStringFromSeconds(double timeInSeconds) {
            // Seconds count from the start of year 1 in DateTime ticks; the cast truncates below
            // one tick.
            var dateTime = new DateTime((long)(timeInSeconds * 10000000));
            return dateTime.ToString();
        }

        public string GetDatePartAsStringFromSeconds(double timeInSeconds) {
            var dateTime = new DateTime((long)(timeInSeconds * 10000000));
            return dateTime.Date.ToString("d", CultureInfo.CurrentCulture);
        }

        public string GetTimePartAsStringFromSeconds(double timeInSeconds) {
            var dateTime = new DateTime((long)(timeInSeconds * 10000000));
            return CommonUtils.TimeSpanToString(dateTime.TimeOfDay, true);
        }
    }
}
