/*
 * Wraps one event row of the parameter set. Each property reads or writes a named column through
 * the base row, so values are never cached and every read reflects the row. Name also serves as
 * the ID. Most nullable columns surface as nullable values, while Duration, Number and
 * DurationPeriod replace null with a default.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.OtterKoeniger
{
    internal sealed class He7OtterKoenigerEvent : He7Parameter, IHe7OtterKoenigerEvent
    {
        public He7OtterKoenigerEvent(IFogRow row) : base(row)
        {
        }

        public He7OtterKoenigerEvent(IRowBuffer esriRow, IFogElement element) : base(esriRow, element)
        {
        }

        /// <summary>
        /// The ID is the name, so AssignId renames the event, and a rename changes the ID.
        /// </summary>
        public override string ID { get { return this.Name; } }

        public override void AssignId(string newId)
        {
            Name = newId;
        }

        public string Name
        {
            get { return base.Row.GetRowValue<string>(He7StructureConstants.OtterKoenigerEvent.NAME); }
            set { base.SetRowValue(He7StructureConstants.OtterKoenigerEvent.NAME, value); }
        }

        public string OtterKoenigerParameterSetId
        {
            get { return base.Row.GetRowValue<string>(He7StructureConstants.OtterKoenigerEvent.OTTER_KOENIGER_ID); }
            set { base.SetRowValue(He7StructureConstants.OtterKoenigerEvent.OTTER_KOENIGER_ID, value); }
        }

        public DateTime? Begin
        {
            // Null stays null here; no default begin time is filled in.
            get { return base.Row.GetNullableRowValue<DateTime>(He7StructureConstants.OtterKoenigerEvent.BEGIN); }
            set { base.SetRowValue(He7StructureConstants.OtterKoenigerEvent.BEGIN, value); }
        }

        public bool? Calculate
        {
            get { return base.Row.GetNullableRowValue<bool>(He7StructureConstants.OtterKoenigerEvent.CALCULATE); }
            set { base.SetRowValue(He7StructureConstants.OtterKoenigerEvent.CALCULATE, value); }
        }

        public TimeSpan Duration
        {
            // Stored as a double number of minutes, and null reads as zero. A stored 90 gives 1
            // hour 30 minutes.
            get { return TimeSpan.FromMinutes(base.Row.GetNullableRowValue<double>(He7StructureConstants.OtterKoenigerEvent.DURATION) ?? 0); }
            // Written as TotalMinutes, so fractions are kept: 1.5 hours stores 90 and 30 seconds
            // stores 0.5.
            set { base.SetRowValue(He7StructureConstants.OtterKoenigerEvent.DURATION, value.TotalMinutes); }
        }

        public bool? ResultExists
        {
            get { return base.Row.GetNullableRowValue<bool>(He7StructureConstants.OtterKoenigerEvent.RESULT_EXISTS); }
            set { base.SetRowValue(He7StructureConstants.OtterKoenigerEvent.RESULT_EXISTS, value); }
        }

        public int Number
        {
            // A null column reads as 1.
            get { return base.Row.GetNullableRowValue<int>(He7StructureConstants.OtterKoenigerEvent.NUMBER) ?? 1; }
            set { base.SetRowValue(He7StructureConstants.OtterKoenigerEvent.NUMBER, value); }
        }

        public double? RainAmount
        {
            get { return base.Row.GetNullableRowValue<double>(He7StructureConstants.OtterKoenigerEvent.RAIN_AMOUNT); }
            set { base.SetRowValue(He7StructureConstants.OtterKoenigerEvent.RAIN_AMOUNT, value); }
        }

        public int DurationPeriod
        {
            // A null column also reads as 1 here.
            get { return base.Row.GetNullableRowValue<int>(He7StructureConstants.OtterKoenigerEvent.DURATION_PERIOD) ?? 1; }
            set { base.SetRowValue(He7StructureConstants.OtterKoenigerEvent.DURATION_PERIOD, value); }
        }

        public string RainSeries
        {
            get { return base.Row.GetRowValue<string>(He7StructureConstants.OtterKoenigerEvent.RAIN_SERIES_ID); }
            set { base.SetRowValue(He7StructureConstants.OtterKoenigerEvent.RAIN_SERIES_ID, value); }
        }
    }
}
