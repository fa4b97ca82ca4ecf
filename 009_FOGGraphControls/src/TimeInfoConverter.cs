using System;
using System.Globalization;

namespace FOG.GraphControls
{
    /// <summary>
    /// Writes time spans of the time series.
    /// </summary>
    internal static class TimeInfoConverter
    {
        /// <summary>
        /// hh:mm:ss, with the whole days in front ("2d 03:00:00") from one day on; negative spans get a minus.
        /// </summary>
        public static string GetTimeAsStringFromSeconds(double seconds)
        {
            TimeSpan span = TimeSpan.FromSeconds(Math.Round(Math.Abs(seconds)));
            string sign = seconds < 0 ? "-" : string.Empty;
            string time = span.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
            return span.Days > 0
                ? string.Format(CultureInfo.InvariantCulture, "{0}{1}d {2}", sign, span.Days, time)
                : sign + time;
        }
    }
}
