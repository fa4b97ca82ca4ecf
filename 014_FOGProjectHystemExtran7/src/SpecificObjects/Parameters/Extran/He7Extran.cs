/*
 * Exposes one Extran parameter set, stored in a single row, as typed properties: most getters read
 * a named column from the base class's Row, and setters write through SetRowValue along with a
 * lambda naming the property being set. Both constructors end in InitializeSubparameters, which
 * wraps that same Row in report, dry-weather and wave objects and registers each with the base.
 * Those three objects and this one therefore hold the same row reference. ID and AssignId map onto
 * Name, so the ExtranParamID column serves as the set's identity.
 */
using FOG.Common.Utilities;
using System;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal sealed class He7Extran : He7Parameter, IHe7Extran
    {
        /// <summary>
        /// Builds from a row. The base constructor runs before this body, so
        /// InitializeSubparameters sees whatever Row the base set up from its argument.
        /// </summary>
        public He7Extran(FOG.Interfaces.IFogRow row) : base(row)
        {
            InitializeSubparameters();
        }

        /// <summary>
        /// Builds from a geodatabase row buffer and its element. The sub-objects are still built
        /// from Row rather than from esriRow, so they receive the same row object that this
        /// instance's properties read.
        /// </summary>
        public He7Extran(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, FOG.Interfaces.IFogElement element) : base(esriRow, element)
        {
            InitializeSubparameters();
        }

        /// <summary>
        /// Must run after the base constructor, because each sub-object takes Row. Creating
        /// He7ExtranDryWeather here also runs its default step: a set whose PortionInflowToManhole
        /// column is empty gets 50 written into the shared row during construction. Each sub-object
        /// goes to RegisterDependentSubparameter right after it is created, in the order report,
        /// dry weather, wave.
        /// </summary>
        private void InitializeSubparameters()
        {
            Report = new He7ExtranReport(Row);
            RegisterDependentSubparameter(Report);
            DryWeather = new He7ExtranDryWeather(Row);
            RegisterDependentSubparameter(DryWeather);
            Wave = new He7ExtranWave(Row);
            RegisterDependentSubparameter(Wave);
        }

        #region Properties

        public IHe7ExtranReport Report { get; private set; }

        public IHe7ExtranDryWeather DryWeather { get; private set; }

        public IHe7ExtranWave Wave { get; private set; }

        /// <summary>
        /// Stored in ExtranParamID and returned by ID, so setting Name renames the set. As with
        /// every property here, the column string decides which field is read and written, not the
        /// property name.
        /// </summary>
        public string Name
        {
            get { return Row.GetRowValue<string>("ExtranParamID"); }
            set { SetRowValue("ExtranParamID", value, () => Name); }
        }

        public string UserName
        {
            get { return Row.GetRowValue<string>("UserName"); }
            set { SetRowValue("UserName", value, () => UserName); }
        }

        public string Comments
        {
            get { return Row.GetRowValue<string>("Remark"); }
            set { SetRowValue("Remark", value, () => Comments); }
        }

        public string Comments1
        {
            get { return Row.GetRowValue<string>("Remark1"); }
            set { SetRowValue("Remark1", value, () => Comments1); }
        }

        public string Comments2
        {
            get { return Row.GetRowValue<string>("Remark2"); }
            set { SetRowValue("Remark2", value, () => Comments2); }
        }

        /// <summary>
        /// Dates go through GetNullableRowValue and return DateTime?, so an unset SimulationStart
        /// or SimulationEnd can come back as null instead of a default date.
        /// </summary>
        public DateTime? SimulationStart
        {
            get { return Row.GetNullableRowValue<DateTime>("SimulationStart"); }
            set { SetRowValue("SimulationStart", value, () => SimulationStart); }
        }

        public DateTime? SimulationEnd
        {
            get { return Row.GetNullableRowValue<DateTime>("SimulationEnd"); }
            set { SetRowValue("SimulationEnd", value, () => SimulationEnd); }
        }

        /// <summary>
        /// Flags and plain doubles read through GetRowValueOrDefault into non-nullable types, so
        /// unlike the nullable properties they have no way to report an unset column as null.
        /// </summary>
        public bool IncludeDryWeatherComputation
        {
            get { return Row.GetRowValueOrDefault<bool>("DryWeatherComputation"); }
            set { SetRowValue("DryWeatherComputation", value, () => IncludeDryWeatherComputation); }
        }

        public bool OnlyDryWeatherComputation
        {
            get { return Row.GetRowValueOrDefault<bool>("OnlyDryWeatherComputation"); }
            set { SetRowValue("OnlyDryWeatherComputation", value, () => OnlyDryWeatherComputation); }
        }

        public bool IgnoreTimePatterns
        {
            get { return Row.GetRowValueOrDefault<bool>("IgnoreTimePatterns"); }
            set { SetRowValue("IgnoreTimePatterns", value, () => IgnoreTimePatterns); }
        }

        public bool VariableTimeStep
        {
            get { return Row.GetRowValueOrDefault<bool>("VariableTimeStep"); }
            set { SetRowValue("VariableTimeStep", value, () => VariableTimeStep); }
        }

        public double SimulationTimeStep
        {
            get { return Row.GetRowValueOrDefault<double>("SimulationTimeStep"); }
            set { SetRowValue("SimulationTimeStep", value, () => SimulationTimeStep); }
        }

        /// <summary>
        /// An alias with no column of its own: both accessors go through SimulationTimeStep.
        /// Setting MaxSimulationTimeStep to 5 therefore makes SimulationTimeStep 5 as well, and the
        /// write is recorded by SimulationTimeStep's setter under its lambda.
        /// </summary>
        public double MaxSimulationTimeStep
        {
            get { return SimulationTimeStep; }
            set { SimulationTimeStep = value; }
        }

        /// <summary>
        /// Has its own nullable column, so it can stay null while the maximum step, held in
        /// SimulationTimeStep, has a value.
        /// </summary>
        public double? MinSimulationTimeStep
        {
            get { return Row.GetNullableRowValue<double>("MinSimulationTimeStep"); }
            set { SetRowValue("MinSimulationTimeStep", value, () => MinSimulationTimeStep); }
        }

        public double? CourantFactor
        {
            get { return Row.GetNullableRowValue<double>("CourantFactor"); }
            set { SetRowValue("CourantFactor", value, () => CourantFactor); }
        }

        public bool SkipStableState
        {
            get { return Row.GetRowValueOrDefault<bool>("SkipStableState"); }
            set { SetRowValue("SkipStableState", value, () => SkipStableState); }
        }

        public string EvaporationId
        {
            get { return Row.GetRowValue<string>("Evaporation"); }
            set { SetRowValue("Evaporation", value, () => EvaporationId); }
        }

        public bool IsQualitySimulation
        {
            get { return Row.GetRowValueOrDefault<bool>("QualitySimulation"); }
            set { SetRowValue("QualitySimulation", value, () => IsQualitySimulation); }
        }

        public double? MinPipeLength
        {
            get { return Row.GetNullableRowValue<double>("MinPipeLength"); }
            set { SetRowValue("MinPipeLength", value, () => MinPipeLength); }
        }

        public double? TimeStepPipeExtension
        {
            get { return Row.GetNullableRowValue<double>("TimeStepPipeExtension"); }
            set { SetRowValue("TimeStepPipeExtension", value, () => TimeStepPipeExtension); }
        }

        public string HystemParameterSetId
        {
            get { return Row.GetRowValue<string>("HystemParameterSet"); }
            set { SetRowValue("HystemParameterSet", value, () => HystemParameterSetId); }
        }

        public bool ParallelHystemCalculation
        {
            get { return Row.GetRowValueOrDefault<bool>("ParallelHystemCalculation"); }
            set { SetRowValue("ParallelHystemCalculation", value, () => ParallelHystemCalculation); }
        }

        public bool NoWaveOutput
        {
            get { return Row.GetRowValueOrDefault<bool>("NoWaveOutput"); }
            set { SetRowValue("NoWaveOutput", value, () => NoWaveOutput); }
        }

        public bool PollutionLoadCalculation
        {
            get { return Row.GetRowValueOrDefault<bool>("PollutionLoadCalculation"); }
            set { SetRowValue("PollutionLoadCalculation", value, () => PollutionLoadCalculation); }
        }

        public bool MeasurementDataControlElements
        {
            get { return Row.GetRowValueOrDefault<bool>("MeasurementDataControlElements"); }
            set { SetRowValue("MeasurementDataControlElements", value, () => MeasurementDataControlElements); }
        }

        public string GroupId
        {
            get { return Row.GetRowValue<string>("Group"); }
            set { SetRowValue("Group", value, () => GroupId); }
        }

        public bool ReturnOverflow
        {
            get { return Row.GetRowValueOrDefault<bool>("ReturnOverflow"); }
            set { SetRowValue("ReturnOverflow", value, () => ReturnOverflow); }
        }

        /// <summary>
        /// Enum settings are read as nullable enums, so an unset column can yield null instead of a
        /// member of the enum.
        /// </summary>
        public He7ManholeOverflowAreaType? ManholeOverflowAreaType
        {
            get { return Row.GetNullableRowValue<He7ManholeOverflowAreaType>("TypeManholeOverflowArea"); }
            set { SetRowValue("TypeManholeOverflowArea", value, () => ManholeOverflowAreaType); }
        }

        public double? GlobalManholeOverflowArea
        {
            get { return Row.GetNullableRowValue<double>("GlobalManholeOverflowArea"); }
            set { SetRowValue("GlobalManholeOverflowArea", value, () => GlobalManholeOverflowArea); }
        }

        /// <summary>
        /// Backed by the PreissmannSlot column. The string in the getter and setter, not the
        /// property's spelling, decides where the value is stored.
        /// </summary>
        public bool PressmannSlot
        {
            get { return Row.GetRowValueOrDefault<bool>("PreissmannSlot"); }
            set { SetRowValue("PreissmannSlot", value, () => PressmannSlot); }
        }

        public He7ExtranManholeSurfaceCalculationMethod? ManholeSurfaceCalculationMethod
        {
            get { return Row.GetNullableRowValue<He7ExtranManholeSurfaceCalculationMethod>("ManholeSurfaceCalculationMethod"); }
            set { SetRowValue("ManholeSurfaceCalculationMethod", value, () => ManholeSurfaceCalculationMethod); }
        }

        public double? GlobalManholeSurfaceArea
        {
            get { return Row.GetNullableRowValue<double>("GlobalManholeSurface"); }
            set { SetRowValue("GlobalManholeSurface", value, () => GlobalManholeSurfaceArea); }
        }

        public int? MaximumFillingIterations
        {
            get { return Row.GetNullableRowValue<int>("MaxNumberOfFillingFlowIterations"); }
            set { SetRowValue("MaxNumberOfFillingFlowIterations", value, () => MaximumFillingIterations); }
        }

        public double? MaxElevationDifferenceFillingIteration
        {
            get { return Row.GetNullableRowValue<double>("ElevationDifferenceFillingFlowIteration"); }
            set { SetRowValue("ElevationDifferenceFillingFlowIteration", value, () => MaxElevationDifferenceFillingIteration); }
        }

        public He7CriticalFlowCriterionMethod? CriticalFlowCriterionMethod
        {
            get { return Row.GetNullableRowValue<He7CriticalFlowCriterionMethod>("CriticalFlowCriterionMethod"); }
            set { SetRowValue("CriticalFlowCriterionMethod", value, () => CriticalFlowCriterionMethod); }
        }

        /// <summary>
        /// The only nullable bool here, so unlike the other flags it can tell an unset column apart
        /// from false.
        /// </summary>
        public bool? ModerationAccelerationTerms2
        {
            get { return Row.GetNullableRowValue<bool>("ModerationAccelerationTerms2"); }
            set { SetRowValue("ModerationAccelerationTerms2", value, () => ModerationAccelerationTerms2); }
        }

        public bool AllCurves
        {
            get { return Row.GetRowValueOrDefault<bool>("AllCurves"); }
            set { SetRowValue("AllCurves", value, () => AllCurves); }
        }

        #endregion

        #region IDistinguishable / IRenamable implementation
        /// <summary>
        /// The identity is the Name value read from ExtranParamID, not a separate field.
        /// </summary>
        public override string ID
        {
            get { return Name; }
        }

        /// <summary>
        /// Renaming goes through the Name setter, so it is written with SetRowValue like any other
        /// property edit, and ID returns the new value straight away.
        /// </summary>
        public override void AssignId(string newId)
        {
            Name = newId;
        }
        #endregion
    }
}
