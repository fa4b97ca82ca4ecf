/*
 * Converts between absolute date-times and a seconds count measured in DateTime ticks divided by
 * FOGBaseAbsoluteTimeSeries.TICKS_PER_SECOND. Strings are parsed and produced using the current
 * culture.
 */
using System;
using System.Globalization;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TimeSeries {
    public class FogAbsoluteTimeInfoConverter : IFogTimeInfoConverter {
        public double GetTimeInSecodsFromString(string timeAsString) {
            // DateTime.Parse throws FormatException for text it cannot read, so bad input is not
            // mapped to a default.
            DateTime parsed = DateTime.Parse(timeAsString);
            return parsed.Ticks / FOGBaseAbsoluteTimeSeries.TICKS_PER_SECOND;
        }

        public string GetTimeAsStringFromSeconds(double timeInSeconds) {
            // The product is truncated to whole ticks by the cast to long before the DateTime is
            // built.
            var dateTime = new DateTime((long)(timeInSeconds * FOGBaseAbsoluteTimeSeries.TICKS_PER_SECOND));
            return dateTime.ToString();
        }

        public string GetDatePartAsStringFromSeconds(double timeInSeconds) {
            var dateTime = new DateTime((long)(timeInSeconds * FOGBaseAbsoluteTimeSeries.TICKS_PER_SECOND));
            // Uses the "d" short date pattern of the current culture.
            return dateTime.Date.ToString("d", CultureInfo.CurrentCulture);
        }

        public string GetTimePartAsStringFromSeconds(double timeInSeconds) {
            var dateTime = new DateTime((long)(timeInSeconds * FOGBaseAbsoluteTimeSeries.TICKS_PER_SECOND));
            return CommonUtils.TimeSpanToString(dateTime.TimeOfDay, true);
        }
    }
}
