/*
 * Reads the report start time and the print interval from an XML report-info file. It scans every
 * descendant element and parses the values with the invariant culture. It returns false on any
 * load or parse error, or when either value is missing or not positive.
 */
using System;
using System.Xml.Linq;

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing
{
    internal static class ReportInfoReader
    {
        public static bool GetReportStartAndPrintInterval(string reportInfoPath, out DateTime reportStart, out double printInterval)
        {
            reportStart = DateTime.MinValue;
            printInterval = -1;
            try
            {
                XElement file = XElement.Load(reportInfoPath);
                // Matching uses local names without a namespace, and if an element repeats, the
                // last occurrence wins.
                foreach (XElement element in file.Descendants())
                {
                    if (element.Name == "ReportStart")
                    {
                        reportStart = DateTime.Parse(element.Value, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (element.Name == "ReportInterval")
                    {
                        printInterval = double.Parse(element.Value, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            catch
            {
                return false;
            }
            // The sentinel values remain in place unless both elements were found, so a missing
            // element or an interval of 0 gives false.
            return (reportStart != DateTime.MinValue) && (printInterval > 0);
        }
    }
}
