/*
 * Wraps one stored row of a long-term event and exposes each of its columns as a typed property.
 * Every getter reads through Row by column name. Every setter hands SetRowValue the column name,
 * the new value and a lambda that re-reads the current value, and most also pass a formatter,
 * which is a real one only for Duration. The Name column doubles as the object's identity. The
 * Langzeit column holds the id of the parameter set the event belongs to, and the event dataset
 * uses it to group events by parent.
 */
using System;
using FOG.Project.Objects;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;
using FOG.Common.Utilities;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Langzeit
{
    /// <summary>
    /// Keeps no fields of its own; every property reads and writes the Row inherited from
    /// He7Parameter.
    /// </summary>
    internal class He7LangzeitEvent : He7Parameter, IHe7LangzeitEvent
    {
        /// <summary>
        /// The event dataset's CreateNewItem calls this constructor to wrap the row it was given
        /// for a new item.
        /// </summary>
        public He7LangzeitEvent(IFogRow row) : base(row)
        {
        }

        /// <summary>
        /// Second way to build an event, from an ArcGIS row buffer plus an IFogElement; both
        /// constructors leave all setup to He7Parameter.
        /// </summary>
        public He7LangzeitEvent(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, IFogElement element) : base(esriRow, element)
        {
        }

        /// <summary>
        /// Identity is not a separate column but whatever Name holds, so changing Name also changes
        /// ID.
        /// </summary>
        public override string ID => Name;
        /// <summary>
        /// Renaming goes through the Name setter, so it takes the same SetRowValue path as any
        /// other edit to that column.
        /// </summary>
        public override void AssignId(string newId)
        {
            Name = newId;
        }

        public string Name
        {
            get => Row.GetRowValue<string>("Name");
            // The lambda re-reads the current value through this same getter, and the trailing
            // null means no formatter is applied; most setters below follow this pattern.
            set => SetRowValue("Name", value, () => Name, null);
        }

        /// <summary>
        /// Stored in the Langzeit column, the same field the dataset names as its secondary id and
        /// compares with the parent id; an event whose value here is null or empty is not returned
        /// when the dataset selects events for a parent.
        /// </summary>
        public string LangzeitParameterSetId
        {
            get => Row.GetRowValue<string>("Langzeit");
            set => SetRowValue("Langzeit", value, () => LangzeitParameterSetId, null);
        }

        public double? UnitAreaRainfallRate
        {
            get => Row.GetNullableRowValue<double>("UnitAreaRainfallRate");
            set => SetRowValue("UnitAreaRainfallRate", value, () => UnitAreaRainfallRate, null);
        }

        public double? RainAmount
        {
            get => Row.GetNullableRowValue<double>("RainAmount");
            set => SetRowValue("RainAmount", value, () => RainAmount, null);
        }

        public DateTime? Begin
        {
            get => Row.GetNullableRowValue<DateTime>("Begin");
            set => SetRowValue("Begin", value, () => Begin, null);
        }

        /// <summary>
        /// Unlike the other numeric columns, this one is not nullable for callers, because the
        /// getter turns a missing value into zero.
        /// </summary>
        public TimeSpan Duration
        {
            // The column is read as a double count of minutes, so a stored 90 becomes 1 hour 30
            // minutes, and a null becomes TimeSpan.Zero; a missing duration and a zero duration
            // therefore read the same.
            get => TimeSpan.FromMinutes(Row.GetNullableRowValue<double>("Duration") ?? 0);
            // Sent as TimeSpan? with the minutes formatter; because the getter reads the column
            // back with FromMinutes, whatever this formatter writes must be a minute count for a
            // value to round-trip unchanged.
            set => SetRowValue<TimeSpan?>("Duration", value, () => Duration, StandardRowValueFormatters.TIMESPAN_TO_MINUTES);
        }

        public double? Frequency
        {
            get => Row.GetNullableRowValue<double>("Frequency");
            set => SetRowValue("Frequency", value, () => Frequency, null);
        }

        /// <summary>
        /// Calculate and ResultExists use the SetRowValue overload without a formatter argument,
        /// while the other setters pass null explicitly.
        /// </summary>
        public bool? Calculate
        {
            get => Row.GetNullableRowValue<bool>("Calculate");
            set => SetRowValue("Calculate", value, () => Calculate);
        }

        public bool? ResultExists
        {
            get => Row.GetNullableRowValue<bool>("ResultExists");
            set => SetRowValue("ResultExists", value, () => ResultExists);
        }
        /// <summary>
        /// Property and column names differ here: Number reads and writes the column No.
        /// </summary>
        public int? Number
        {
            get => Row.GetNullableRowValue<int>("No");
            set => SetRowValue("No", value, () => Number, null);
        }

        public string SingleRule
        {
            get => Row.GetRowValue<string>("SingleRule");
            set => SetRowValue("SingleRule", value, () => SingleRule, null);
        }

        public string RainSeries
        {
            get => Row.GetRowValue<string>("RainSeries");
            set => SetRowValue("RainSeries", value, () => RainSeries, null);
        }
        public string Remark
        {
            get => Row.GetRowValue<string>("Remark");
            set => SetRowValue("Remark", value, () => Remark, null);
        }
        /// <summary>
        /// First of fifteen RainAmount columns whose suffixes are 5, 10, 15, 20, 30, 45, 60, 90,
        /// 120, 180, 240, 360, 480, 720 and 1440; each is an independent nullable value, with no
        /// check tying it to the others or to RainAmount.
        /// </summary>
        public double? RainAmount5
        {
            get => Row.GetNullableRowValue<double>("RainAmount5");
            set => SetRowValue("RainAmount5", value, () => RainAmount5, null);
        }
        public double? RainAmount10
        {
            get => Row.GetNullableRowValue<double>("RainAmount10");
            set => SetRowValue("RainAmount10", value, () => RainAmount10, null);
        }
        public double? RainAmount15
        {
            get => Row.GetNullableRowValue<double>("RainAmount15");
            set => SetRowValue("RainAmount15", value, () => RainAmount15, null);
        }
        public double? RainAmount20
        {
            get => Row.GetNullableRowValue<double>("RainAmount20");
            set => SetRowValue("RainAmount20", value, () => RainAmount20, null);
        }
        public double? RainAmount30
        {
            get => Row.GetNullableRowValue<double>("RainAmount30");
            set => SetRowValue("RainAmount30", value, () => RainAmount30, null);
        }
        public double? RainAmount45
        {
            get => Row.GetNullableRowValue<double>("RainAmount45");
            set => SetRowValue("RainAmount45", value, () => RainAmount45, null);
        }
        public double? RainAmount60
        {
            get => Row.GetNullableRowValue<double>("RainAmount60");
            set => SetRowValue("RainAmount60", value, () => RainAmount60, null);
        }
        public double? RainAmount90
        {
            get => Row.GetNullableRowValue<double>("RainAmount90");
            set => SetRowValue("RainAmount90", value, () => RainAmount90, null);
        }
        public double? RainAmount120
        {
            get => Row.GetNullableRowValue<double>("RainAmount120");
            set => SetRowValue("RainAmount120", value, () => RainAmount120, null);
        }
        public double? RainAmount180
        {
            get => Row.GetNullableRowValue<double>("RainAmount180");
            set => SetRowValue("RainAmount180", value, () => RainAmount180, null);
        }
        public double? RainAmount240
        {
            get => Row.GetNullableRowValue<double>("RainAmount240");
            set => SetRowValue("RainAmount240", value, () => RainAmount240, null);
        }
        public double? RainAmount360
        {
            get => Row.GetNullableRowValue<double>("RainAmount360");
            set => SetRowValue("RainAmount360", value, () => RainAmount360, null);
        }
        public double? RainAmount480
        {
            get => Row.GetNullableRowValue<double>("RainAmount480");
            set => SetRowValue("RainAmount480", value, () => RainAmount480, null);
        }
        public double? RainAmount720
        {
            get => Row.GetNullableRowValue<double>("RainAmount720");
            set => SetRowValue("RainAmount720", value, () => RainAmount720, null);
        }
        public double? RainAmount1440
        {
            get => Row.GetNullableRowValue<double>("RainAmount1440");
            set => SetRowValue("RainAmount1440", value, () => RainAmount1440, null);
        }
        /// <summary>
        /// The RecurrenceInterval series uses the same fifteen suffixes as the RainAmount series,
        /// so each RainAmountN has a RecurrenceIntervalN with the same N; nothing in this class
        /// keeps a pair consistent.
        /// </summary>
        public double? RecurrenceInterval5
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval5");
            set => SetRowValue("RecurrenceInterval5", value, () => RecurrenceInterval5, null);
        }
        public double? RecurrenceInterval10
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval10");
            set => SetRowValue("RecurrenceInterval10", value, () => RecurrenceInterval10, null);
        }
        public double? RecurrenceInterval15
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval15");
            set => SetRowValue("RecurrenceInterval15", value, () => RecurrenceInterval15, null);
        }
        public double? RecurrenceInterval20
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval20");
            set => SetRowValue("RecurrenceInterval20", value, () => RecurrenceInterval20, null);
        }
        public double? RecurrenceInterval30
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval30");
            set => SetRowValue("RecurrenceInterval30", value, () => RecurrenceInterval30, null);
        }
        public double? RecurrenceInterval45
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval45");
            set => SetRowValue("RecurrenceInterval45", value, () => RecurrenceInterval45, null);
        }
        public double? RecurrenceInterval60
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval60");
            set => SetRowValue("RecurrenceInterval60", value, () => RecurrenceInterval60, null);
        }
        public double? RecurrenceInterval90
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval90");
            set => SetRowValue("RecurrenceInterval90", value, () => RecurrenceInterval90, null);
        }
        public double? RecurrenceInterval120
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval120");
            set => SetRowValue("RecurrenceInterval120", value, () => RecurrenceInterval120, null);
        }
        public double? RecurrenceInterval180
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval180");
            set => SetRowValue("RecurrenceInterval180", value, () => RecurrenceInterval180, null);
        }
        public double? RecurrenceInterval240
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval240");
            set => SetRowValue("RecurrenceInterval240", value, () => RecurrenceInterval240, null);
        }
        public double? RecurrenceInterval360
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval360");
            set => SetRowValue("RecurrenceInterval360", value, () => RecurrenceInterval360, null);
        }
        public double? RecurrenceInterval480
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval480");
            set => SetRowValue("RecurrenceInterval480", value, () => RecurrenceInterval480, null);
        }
        public double? RecurrenceInterval720
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval720");
            set => SetRowValue("RecurrenceInterval720", value, () => RecurrenceInterval720, null);
        }
        /// <summary>
        /// Last of the series; a new suffix needs both a RainAmount and a RecurrenceInterval
        /// property with exact column names, since each property is bound to its column only by the
        /// string literal.
        /// </summary>
        public double? RecurrenceInterval1440
        {
            get => Row.GetNullableRowValue<double>("RecurrenceInterval1440");
            set => SetRowValue("RecurrenceInterval1440", value, () => RecurrenceInterval1440, null);
        }
    }
}
