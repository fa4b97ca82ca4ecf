/*
 * Maps a 2D simulation parameter set onto one table row. Each property reads a column through the
 * row's typed getters and writes it back through the base class's SetRowValue, passing the column
 * name, the new value and a lambda that reads the property's current value. Nullable columns come
 * back as nullable types, except the output timestep, which becomes a TimeSpan. The parameter-set
 * ID column serves as Name, ID and the target of AssignId. The two constructors take either a
 * wrapped row or a raw geodatabase row buffer with its element, and pass them to the base class.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Simulation2D
{
    using FOG.Common.Utilities;
    using FOG.Interfaces;
    using System;
    using FOG.Project.Objects.Row;

    /// <summary>
    /// Representation of a HystemExtran 2D Simulation.
    /// </summary>
    internal class He7Simulation2D : He7Parameter, IHe7Simulation2D
    {
        /// <summary>
        /// Creates a new instance of <see cref="He7Simulation2D"/>.
        /// </summary>
        /// <param name="row">Row of the feature</param>
        public He7Simulation2D(IFogRow row)
            : base(row)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="He7Simulation2D"/>.
        /// </summary>
        /// <param name="esriRow">Row of the feature</param>
        /// <param name="element">Set element</param>
        public He7Simulation2D(global::ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
        }

        /// <inheritdoc/>
        public string Name
        {
            // The column name differs from the property name, so the getter and setter must both
            // use this literal rather than nameof.
            get { return Row.GetRowValue<string>("Simulation2DParametersetID"); }
            set { SetRowValue("Simulation2DParametersetID", value, () => Name); }
        }

        /// <inheritdoc/>
        public string Model2DName
        {
            get { return Row.GetRowValue<string>("Model2DName"); }
            set { SetRowValue(nameof(Model2DName), value, () => Model2DName); }
        }

        /// <inheritdoc/>
        public string RainSeriesName
        {
            // Column and property names differ here, so the literal must match in both accessors.
            get { return Row.GetRowValue<string>("RainSeries2DName"); }
            set { SetRowValue("RainSeries2DName", value, () => RainSeriesName); }
        }

        /// <inheritdoc/>
        public string Result2DDirectory
        {
            // Stored under the column "ResultDirectory", not under the property name.
            get { return Row.GetRowValue<string>("ResultDirectory"); }
            set { SetRowValue("ResultDirectory", value, () => Result2DDirectory); }
        }

        /// <inheritdoc/>
        public string ExtranParameterSet
        {
            get { return Row.GetRowValue<string>("ExtranParameterSet"); }
            set { SetRowValue(nameof(ExtranParameterSet), value, () => ExtranParameterSet); }
        }

        /// <inheritdoc/>
        public DateTime? SimulationStart
        {
            // An empty column yields null rather than a default date.
            get { return Row.GetNullableRowValue<DateTime>("Simulation2DStart"); }
            set { SetRowValue("Simulation2DStart", value, () => SimulationStart); }
        }

        /// <inheritdoc/>
        public DateTime? ReportStart
        {
            get { return Row.GetNullableRowValue<DateTime>(nameof(ReportStart)); }
            set { SetRowValue(nameof(ReportStart), value, () => ReportStart); }
        }

        /// <inheritdoc/>
        public DateTime? ReportEnd
        {
            get { return Row.GetNullableRowValue<DateTime>(nameof(ReportEnd)); }
            set { SetRowValue(nameof(ReportEnd), value, () => ReportEnd); }
        }

        /// <inheritdoc/>
        public double? MinimumWaterlevel
        {
            // Null means no value is stored in the column; it does not mean zero.
            get { return Row.GetNullableRowValue<double>(nameof(MinimumWaterlevel)); }
            set { SetRowValue(nameof(MinimumWaterlevel), value, () => MinimumWaterlevel); }
        }

        /// <inheritdoc/>
        public string Comment
        {
            get { return Row.GetRowValue<string>(nameof(Comment)); }
            set { SetRowValue(nameof(Comment), value, () => Comment); }
        }

        /// <inheritdoc/>
        public bool? Start2DLater
        {
            get { return Row.GetNullableRowValue<bool>(nameof(Start2DLater)); }
            set { SetRowValue(nameof(Start2DLater), value, () => Start2DLater); }
        }

        /// <inheritdoc/>
        public bool? RelativeElevationAtOutlets
        {
            // The property name says elevation but the column is "RelativeWaterlevelAtOutlets";
            // both accessors must keep this column name.
            get { return Row.GetNullableRowValue<bool>("RelativeWaterlevelAtOutlets"); }
            set { SetRowValue("RelativeWaterlevelAtOutlets", value, () => RelativeElevationAtOutlets); }
        }

        /// <inheritdoc/>
        public bool? OutputTimestepsActive
        {
            get { return Row.GetNullableRowValue<bool>(nameof(OutputTimestepsActive)); }
            set { SetRowValue(nameof(OutputTimestepsActive), value, () => OutputTimestepsActive); }
        }

        /// <inheritdoc/>
        public bool? OutputVelocity
        {
            get { return Row.GetNullableRowValue<bool>(nameof(OutputVelocity)); }
            set { SetRowValue(nameof(OutputVelocity), value, () => OutputVelocity); }
        }

        /// <inheritdoc/>
        public bool? OutputVelocityTimesteps
        {
            // The column name is singular while the property name is plural.
            get { return Row.GetNullableRowValue<bool>("OutputVelocityTimestep"); }
            set { SetRowValue("OutputVelocityTimestep", value, () => OutputVelocityTimesteps); }
        }

        /// <inheritdoc/>
        public TimeSpan OutputTimestep
        {
            // The column holds minutes as a double, and a null column gives TimeSpan.Zero. For
            // example, a stored 15 gives 15 minutes and a stored 2.5 gives 2 minutes 30 seconds.
            // Callers therefore cannot tell an unset timestep from a zero one.
            get { return TimeSpan.FromMinutes(Row.GetNullableRowValue<double>("OutputTimestep") ?? 0); }
            // The value is written as a nullable TimeSpan through a formatter. The getter reads
            // the column back as minutes, so the formatter must store minutes for the value to
            // survive a round trip.
            set { SetRowValue<TimeSpan?>(nameof(OutputTimestep), value, () => OutputTimestep, StandardRowValueFormatters.TIMESPAN_TO_MINUTES); }
        }

        /// <summary>
        /// Gets the ID of the element.
        /// </summary>
        public override string ID
        {
            // The identity is the parameter-set ID column, so renaming through Name also changes
            // ID.
            get { return Name; }
        }

        /// <summary>
        ///  Assigns a new id to the element.
        /// </summary>
        /// <param name="newId">New id</param>
        public override void AssignId(string newId)
        {
            // Writes through the Name setter, so the new id lands in the parameter-set ID column
            // and ID reflects it at once.
            Name = newId;
        }
    }
}
