/*
 * Reads a simulation control XML file and derives the time from which results are reported and the
 * print interval. The report start is the engine STARTTIME, shifted by the surface module delay in
 * seconds, then raised to the module's report_start when that is later. The interval comes from
 * the engine PrintInterval. Date text is parsed by a private helper that throws on malformed
 * input, and each such throw is turned into a false result.
 */
using FOG.Project.HystemExtran7.FOG2DTools.Utilities;
using System;
using System.Xml;
using System.Xml.XPath;

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing
{
    internal static class ControlFileReader
    {
        /// <summary>
        /// Returns false when the file cannot be loaded, STARTTIME is missing or unparsable, a
        /// present report_start is unparsable, or PrintInterval is missing. The out values may then
        /// be partly set, for example reportStart already computed while printInterval is still -1.
        /// </summary>
        public static bool GetReportStartAndPrintInterval(string controlFilePath, out DateTime reportStart, out double printInterval)
        {
            reportStart = DateTime.MinValue;
            printInterval = -1;

            var document = new XmlDocument();
            // A null resolver keeps the load from fetching external resources referenced by the
            // document.
            document.XmlResolver = null;
            try
            {
                document.Load(controlFilePath);
            }
            catch
            {
                return false;
            }

            XPathNavigator docNav = document.CreateNavigator();
            docNav.MoveToRoot();

            var startTime = XmlTools.GetSingleStringFromPath(docNav, "/RISURSIM/ENGINE/STARTTIME");
            if (startTime == null)
            {
                return false;
            }

            try
            {
                reportStart = ParseDateString(startTime);
            }
            catch
            {
                return false;
            }

            double? delay = XmlTools.GetSingleDoubleValueFromPath(docNav,"/RISURSIM/modules/RisoSurfModule/delay");
            if (delay.HasValue)
            {
                var val = (double)delay.Value;
                // A delay of 90 moves a start of 10:00:00 to 10:01:30, and a negative delay moves
                // it earlier.
                if (val != 0)
                {
                    reportStart = reportStart.AddSeconds(val);
                }
            }

            string reportStartString = XmlTools.GetSingleStringFromPath(docNav, "/RISURSIM/modules/RisoSurfModule/report_start");
            if (reportStartString != null)
            {
                try
                {
                    var reportStartTime = ParseDateString(reportStartString);
                    // report_start can only move the start later, never before STARTTIME plus
                    // delay.
                    if (reportStartTime > reportStart)
                    {
                        reportStart = reportStartTime;
                    }
                }
                catch
                {
                    // A missing report_start is accepted, but one that is present and unparsable
                    // fails the whole read.
                    return false;
                }
            }

            double? printIntervalValue = XmlTools.GetSingleDoubleValueFromPath(docNav, "/RISURSIM/ENGINE/PrintInterval");
            if (printIntervalValue.HasValue)
            {
                printInterval = (double)printIntervalValue.Value;
            }
            else
            {
                return false;
            }

            return true;
        }

        private static DateTime ParseDateString(string date)
        {
            // Expects text like day.month.year hour:minute:second with an optional fraction after
            // the seconds. Tokens after the second one are ignored, and conversion or range errors
            // reach the caller as exceptions.
            var splitted = date.Split(' ');
            if (splitted.GetLength(0) < 2)
            {
                throw new FormatException();
            }
            var strDate = splitted[0];
            var strTime = splitted[1];

            var dayMonthYear = strDate.Split('.');
            if (dayMonthYear.GetLength(0) < 3)
            {
                throw new FormatException();
            }
            var day = Convert.ToInt32(dayMonthYear[0]);
            var month = Convert.ToInt32(dayMonthYear[1]);
            var year = Convert.ToInt32(dayMonthYear[2]);
            
            var hoursMinutesSecondsMillis = strTime.Split(':');
            var hour = Convert.ToInt32(hoursMinutesSecondsMillis[0]);
            var minute = Convert.ToInt32(hoursMinutesSecondsMillis[1]);

            var secondsMilliseconds = hoursMinutesSecondsMillis[2].Split('.');
            var seconds = 0;
            if (secondsMilliseconds.Length > 0)
            {
                seconds = Convert.ToInt32(secondsMilliseconds[0]);
            }

            var millisecondsString = string.Empty;
            if (secondsMilliseconds.Length > 1)
            {
                millisecondsString = secondsMilliseconds[1];
            }

            int milliseconds = 0;
            if (millisecondsString.Length > 0)
            {
                // A short fraction is read as the leading digits of milliseconds: "5" becomes 5 *
                // 100 = 500 and "05" becomes 5 * 10 = 50, while three digits are taken as they
                // are.
                milliseconds = Convert.ToInt32(millisecondsString);
                //controlfile msec could be without leading zeros, and with .0 at the end
                if ( millisecondsString.Length < 3 )
                {
                    //to get rid of leading zeros, respecting zeros at the end
                    milliseconds *= (int)Math.Pow(10, 3 - secondsMilliseconds[1].Length);
                }
            }

            return new DateTime(year, month, day, hour, minute, seconds, milliseconds);
        }
    }
}
