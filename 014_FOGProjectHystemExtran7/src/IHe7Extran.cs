/*
 * Settings for one Extran parameter record: simulation window and time steps, manhole overflow and
 * surface options, and ids of related records. The dry weather, report and wave sub-settings have
 * no setters, so they are edited in place. Many numeric and enum settings are nullable, so an
 * unset value can be told apart from zero.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7Extran : IFogParameter, IDistinguishable, IRenamable
    {
        #region Properties

        bool AllCurves { get; set; }

        string Comments { get; set; }

        string Comments1 { get; set; }

        string Comments2 { get; set; }

        double? CourantFactor { get; set; }

        IHe7ExtranDryWeather DryWeather { get; }

        /// <summary>
        /// Related records are referenced by id strings here and in GroupId and
        /// HystemParameterSetId, not by object references.
        /// </summary>
        string EvaporationId { get; set; }

        double? GlobalManholeOverflowArea { get; set; }

        string GroupId { get; set; }

        string HystemParameterSetId { get; set; }

        bool ParallelHystemCalculation { get; set; }

        bool NoWaveOutput { get; set; }

        bool IncludeDryWeatherComputation { get; set; }

        bool IgnoreTimePatterns { get; set; }

        bool IsQualitySimulation { get; set; }

        /// <summary>
        /// Nullable, like GlobalManholeOverflowArea above, so either may be left unset
        /// independently of the other.
        /// </summary>
        He7ManholeOverflowAreaType? ManholeOverflowAreaType { get; set; }

        /// <summary>
        /// MaxSimulationTimeStep and SimulationTimeStep are plain doubles while
        /// MinSimulationTimeStep is nullable, so only the minimum can be left unset.
        /// </summary>
        double MaxSimulationTimeStep { get; set; }

        double? MinPipeLength { get; set; }

        double? MinSimulationTimeStep { get; set; }

        new string Name { get; set; }

        bool OnlyDryWeatherComputation { get; set; }

        #region Modelica

        bool PressmannSlot { get; set; }

        #endregion

        IHe7ExtranReport Report { get; }

        bool ReturnOverflow { get; set; }

        /// <summary>
        /// Start and end are both nullable, and this contract requires neither of them.
        /// </summary>
        System.DateTime? SimulationEnd { get; set; }

        System.DateTime? SimulationStart { get; set; }

        double SimulationTimeStep { get; set; }

        bool SkipStableState { get; set; }

        double? TimeStepPipeExtension { get; set; }

        string UserName { get; set; }

        bool VariableTimeStep { get; set; }

        IHe7ExtranWave Wave { get; }

        bool PollutionLoadCalculation { get; set; }

        bool MeasurementDataControlElements { get; set; }

        He7ExtranManholeSurfaceCalculationMethod? ManholeSurfaceCalculationMethod { get; set; }

        double? GlobalManholeSurfaceArea { get; set; }

        /// <summary>
        /// Nullable iteration count, paired with the nullable elevation difference below; each can
        /// be unset on its own.
        /// </summary>
        int? MaximumFillingIterations { get; set; }

        double? MaxElevationDifferenceFillingIteration { get; set; }

        He7CriticalFlowCriterionMethod? CriticalFlowCriterionMethod { get; set; }

        /// <summary>
        /// A nullable bool, so it has three states: true, false and unset.
        /// </summary>
        bool? ModerationAccelerationTerms2 { get; set; }

        #endregion Properties
    }
}
