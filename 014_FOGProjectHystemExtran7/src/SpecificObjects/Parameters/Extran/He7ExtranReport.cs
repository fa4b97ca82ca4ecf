/*
 * Gives typed access to the report settings of one Extran parameter row. Each property reads a
 * named field of the underlying row and writes through SetRowValue, which also receives a lambda
 * that reads the current value.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal sealed class He7ExtranReport : He7ParameterBuffer, IHe7ExtranReport
    {
        public He7ExtranReport(IFogRow row)
            : base(row)
        {
        }

        public He7ExtranReport(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
        }

        /// <summary>
        /// Start and end are nullable: an empty field reads as null rather than as a default date.
        /// </summary>
        public DateTime? ReportStart
        {
            get => Row.GetNullableRowValue<DateTime>("ReportStart");
            set => SetRowValue("ReportStart", value, () => ReportStart);
        }

        public DateTime? ReportEnd
        {
            get => Row.GetNullableRowValue<DateTime>("ReportEnd");
            set => SetRowValue("ReportEnd", value, () => ReportEnd);
        }

        public TimeSpan ReportTimeStep
        {
            // Stored as minutes in a double, and a null field reads as zero. For example, a stored
            // 15 gives a 15-minute step. Writes use the timespan-to-minutes formatter.
            get => TimeSpan.FromMinutes(Row.GetNullableRowValue<double>("ReportTimeStep") ?? 0);
            set => SetRowValue("ReportTimeStep", value, () => ReportTimeStep,
                StandardRowValueFormatters.TIMESPAN_TO_MINUTES);
        }

        public string ResultsFile
        {
            get => Row.GetRowValue<string>("ResultsFile");
            set => SetRowValue("ResultsFile", value, () => ResultsFile);
        }

        public string FinalHotStart
        {
            get => Row.GetRowValue<string>("FinalHotStart");
            set => SetRowValue("FinalHotStart", value, () => FinalHotStart);
        }

        public bool ScreenOutput
        {
            // An empty field reads as false.
            get => Row.GetRowValueOrDefault<bool>("ScreenOutput");
            set => SetRowValue("ScreenOutput", value, () => ScreenOutput);
        }
    }
}
