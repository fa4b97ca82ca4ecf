/*
 * Represents one rain series: its time and rain points live in a table-values object, while its
 * descriptive fields (name, station, gauge, interval, start and end) are read from and written to
 * named columns of the underlying row through a private metadata class. The base class gets the
 * metadata from CreateMetadata and the table from InstantiateAndConnectTableValues. The Modified
 * event of that table is subscribed to OnTableModified. UpdateTableAssociatedParameters derives
 * RainStart and RainEnd from the first and last points. For the chart, each point becomes time in
 * whole seconds against rain depth.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects;
using FOG.Project.SpecificObjects.TabularData;
using FOG.Project.SpecificObjects.TimeSeries;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;
using ESRI.ArcGIS.Geodatabase;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using static FOG.Project.HystemExtran7.Properties.Resources;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries
{
    internal sealed class He7RainSerie : He7TableBasedSpecialItem, IHe7RainSerie
    {

        /// <summary>
        /// Wraps an existing project row. The second constructor builds the same item from a
        /// geodatabase row buffer and its owning element, and both set the same sort flag so items
        /// behave alike whichever way they were made.
        /// </summary>
        public He7RainSerie(IFogRow row)
            : base(row)
        {
            SortItemsByFirstCoordinate = true; // Обязательно для сортировки и прорисовки
        }

        public He7RainSerie(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
            SortItemsByFirstCoordinate = true; // Обязательно для сортировки и прорисовки
        }

        #region Visualization

        public override IEnumerable<IVisualizablePoints> VisualRepresentation
        {
            get
            {
                // Dividing ticks (100 ns units) by 10,000,000 gives whole seconds, and the integer
                // division truncates, so 12:00:01.9 plots at the same x as 12:00:01. A point with
                // no rain value is drawn at 0.
                IVisualizablePoints ordinary =
                    CreateOrdinaryRepresentation
                    <IHe7RainSerieTabularPoint>(point => point.Time.Ticks / 10000000, point => point.Rain ?? 0);
                return new[] { ordinary };
            }
        }

        #endregion

        /// <summary>
        /// The base class calls this to build its metadata. The private Metadata property below
        /// casts that object back, so the two must keep returning and expecting the same type.
        /// </summary>
        protected override NonTabularMetadata CreateMetadata(IFogRow row)
        {
            return new He7RainSerieMetadata(row);
        }

        /// <summary>
        /// Throws InvalidCastException if CreateMetadata ever returns a different
        /// NonTabularMetadata subclass.
        /// </summary>
        private He7RainSerieMetadata Metadata
        {
            get { return (He7RainSerieMetadata)base.Metadata; }
        }

        public string Name
        {
            [DebuggerStepThrough]
            get { return Metadata.Name; }
            [DebuggerStepThrough]
            set { Metadata.Name = value; }
        }

        public string Comment
        {
            [DebuggerStepThrough]
            get { return Metadata.Comment; }
            [DebuggerStepThrough]
            set { Metadata.Comment = value; }
        }

        public string Station
        {
            [DebuggerStepThrough]
            get { return Metadata.Station; }
            [DebuggerStepThrough]
            set { Metadata.Station = value; }
        }

        public string Method
        {
            get { return Metadata.Method; }
            set { Metadata.Method = value; }
        }

        public string DataBasis
        {
            get { return Metadata.DataBasis; }
            set { Metadata.DataBasis = value; }
        }

        public double? RecurrenceInterval
        {
            get { return Metadata.RecurrenceInterval; }
            set { Metadata.RecurrenceInterval = value; }
        }

        public int? DurationPeriod
        {
            get { return Metadata.DurationPeriod; }
            set { Metadata.DurationPeriod = value; }
        }

        public string RaingaugeId
        {
            [DebuggerStepThrough]
            get { return Metadata.RaingaugeId; }
            [DebuggerStepThrough]
            set { Metadata.RaingaugeId = value; }
        }

        public bool? ModelRain
        {
            [DebuggerStepThrough]
            get { return Metadata.ModelRain; }
            [DebuggerStepThrough]
            set { Metadata.ModelRain = value; }
        }

        public DateTime? RainStart
        {
            [DebuggerStepThrough]
            get { return Metadata.RainStart; }
            [DebuggerStepThrough]
            set { Metadata.RainStart = value; }
        }

        public DateTime? RainEnd
        {
            [DebuggerStepThrough]
            get { return Metadata.RainEnd; }
            [DebuggerStepThrough]
            set { Metadata.RainEnd = value; }
        }

        /// <summary>
        /// The interval is in minutes, since UpdateTableAssociatedParameters adds it with
        /// AddMinutes. It is stored in the IntervalWidth column, and a null there reads as 0.
        /// </summary>
        public int RainInterval
        {
            [DebuggerStepThrough]
            get { return Metadata.RainInterval; }
            [DebuggerStepThrough]
            set { Metadata.RainInterval = value; }

        }

        /// <summary>
        /// The values object is bound to this serie, and its Modified event is routed to
        /// OnTableModified before the base class receives the table.
        /// </summary>
        protected override ITableValues InstantiateAndConnectTableValues(IFogDoubleFormater formater)
        {
            He7RainSerieValues values = new He7RainSerieValues(this);
            values.Modified += OnTableModified;
            return values;
        }

        /// <summary>
        /// An empty table collapses RainEnd onto the unchanged RainStart, giving zero duration.
        /// </summary>
        protected override void UpdateTableAssociatedParameters()
        {
            if (TableValues.PointCount == 0)
            {
                RainEnd = RainStart;
                return;
            }

            // Takes the first and last points by index, so the result is only right while the
            // table is kept in time order. For example, points at 10:00, 10:05 and 10:10 with
            // RainInterval 5 give a start of 10:00 and an end of 10:15, because the last point's
            // interval is added on.
            RainStart = ((IHe7RainSerieTabularPoint)TableValues[0]).Time;
            RainEnd = ((IHe7RainSerieTabularPoint)TableValues[TableValues.PointCount - 1]).Time.AddMinutes(RainInterval);
        }

        /// <summary>
        /// Rounds to four decimals; for example, 1.23456 becomes 1.2346. Math.Round's default
        /// midpoint rule rounds to even. The rain column of the format applies this to every typed
        /// value.
        /// </summary>
        public override double ConvertToValidValue(double value)
        {
            return Math.Round(value, 4);
        }

        /// <summary>
        /// Only an Unchanged row is promoted to Modified; any other status is left as it is.
        /// </summary>
        public void SetModified()
        {
            if (Row.RowStatus == FogRowStatuses.Unchanged)
                Row.RowStatus = FogRowStatuses.Modified;
        }

        /// <summary>
        /// Maps each property to one row column. Setters pass the column name, the new value and an
        /// expression naming the property to SetRowValue. Some column names differ from the
        /// property names: Comment uses "Comments", RaingaugeId uses "RaingaugeID" and RainInterval
        /// uses "IntervalWidth".
        /// </summary>
        private class He7RainSerieMetadata : NonTabularMetadata
        {
            public He7RainSerieMetadata(IFogRow row)
                : base(row)
            { }

            public string Name
            {
                [DebuggerStepThrough]
                get { return Row.GetRowValue<string>("Name"); }
                [DebuggerStepThrough]
                set { SetRowValue("Name", value, () => Name); }
            }

            public string Comment
            {
                [DebuggerStepThrough]
                get { return Row.GetRowValue<string>("Comments"); }
                [DebuggerStepThrough]
                set { SetRowValue("Comments", value, () => Comment); }
            }

            public string Station
            {
                [DebuggerStepThrough]
                get { return Row.GetRowValue<string>("Station"); }
                [DebuggerStepThrough]
                set { SetRowValue("Station", value, () => Station); }
            }

            public string RaingaugeId
            {
                [DebuggerStepThrough]
                get { return Row.GetRowValue<string>("RaingaugeID"); }
                [DebuggerStepThrough]
                set { SetRowValue("RaingaugeID", value, () => RaingaugeId); }
            }

            public bool? ModelRain
            {
                [DebuggerStepThrough]
                get { return Row.GetNullableRowValue<bool>("ModelRain"); }
                // The setter stores value.GetValueOrDefault(), so assigning null writes false.
                // Only a row whose column was never written can read back as null.
                [DebuggerStepThrough]
                set { SetRowValue<bool?>("ModelRain", value.GetValueOrDefault(), () => ModelRain); }
            }

            public DateTime? RainStart
            {
                [DebuggerStepThrough]
                get { return Row.GetNullableRowValue<DateTime>("RainStart"); }
                [DebuggerStepThrough]
                set { SetRowValue("RainStart", value, () => RainStart); }
            }

            public DateTime? RainEnd
            {
                [DebuggerStepThrough]
                get { return Row.GetNullableRowValue<DateTime>("RainEnd"); }
                [DebuggerStepThrough]
                set { SetRowValue("RainEnd", value, () => RainEnd); }
            }

            public int RainInterval
            {
                [DebuggerStepThrough]
                get { return Row.GetNullableRowValue<int>("IntervalWidth").GetValueOrDefault(); }
                [DebuggerStepThrough]
                set { SetRowValue("IntervalWidth", value, () => RainInterval); }
            }

            public int? DurationPeriod
            {
                [DebuggerStepThrough]
                get { return Row.GetNullableRowValue<int>("DurationPeriod"); }
                [DebuggerStepThrough]
                set { SetRowValue("DurationPeriod", value, () => DurationPeriod); }
            }

            public double? RecurrenceInterval
            {
                [DebuggerStepThrough]
                get { return Row.GetNullableRowValue<double>("RecurrenceInterval"); }
                [DebuggerStepThrough]
                set { SetRowValue("RecurrenceInterval", value, () => RecurrenceInterval); }
            }

            public string DataBasis
            {
                [DebuggerStepThrough]
                get { return Row.GetRowValue<string>("DataBasis"); }
                [DebuggerStepThrough]
                set { SetRowValue("DataBasis", value, () => DataBasis); }
            }

            public string Method
            {
                [DebuggerStepThrough]
                get { return Row.GetRowValue<string>("Method"); }
                [DebuggerStepThrough]
                set { SetRowValue("Method", value, () => Method); }
            }
        }
    }
}
