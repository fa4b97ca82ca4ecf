/*
 * Dry weather settings held as a parameter buffer: constant step count, time step, duration, input
 * and output file names, flags, minimum flow change and an optional inflow portion.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;
    using System;

    internal interface IHe7ExtranDryWeather : IFogParameterBuffer
    {
        #region Properties

        int DryWeatherConstantTimeSteps { get; set; }

        /// <summary>
        /// A TimeSpan, while DryWeatherTimeStep is a double, so comparing the two needs a
        /// conversion.
        /// </summary>
        TimeSpan DryWeatherDuration { get; set; }

        bool DryWeatherIdealPumps { get; set; }

        bool DryWeatherInitOnly { get; set; }

        bool DryWeatherWithAbortCriteria { get; set; }

        string DryWeatherInputFile { get; set; }

        double DryWeatherMinFlowChange { get; set; }

        string DryWeatherOutputFile { get; set; }

        double DryWeatherTimeStep { get; set; }

        /// <summary>
        /// The only nullable member here, so it alone can be left unset.
        /// </summary>
        double? PortionInflowToManhole { get; set; }

        #endregion Properties
    }
}
