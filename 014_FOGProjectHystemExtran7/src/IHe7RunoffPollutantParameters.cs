/*
 * Declares pollutant parameters for one runoff parameter record, with optional concentration,
 * erosion, pollution potential and accumulation values, each nullable.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RunoffPollutantParameters : IFogParameter, 
        IFogParameterBuffer, IDistinguishable, IRenamable, IHe7CustomPollutantParameters
    {
        /// <summary>
        /// Name is redeclared get-only with new, which hides any base setter for code that holds
        /// this interface.
        /// </summary>
        new string Name { get;  }

        /// <summary>
        /// Settable string holding the name of the runoff parameters that these pollutant values
        /// belong to.
        /// </summary>
        string RunoffParametersName { get; set; }

        double? ConcentrationRain { get; set; }

        double? ConcentrationRainCat1 { get; set; }

        double? ConcentrationRainCat2 { get; set; }

        double? ConcentrationRainCat3 { get; set; }

        double? PollutantErosion { get; set; }

        double? PollutionPotentialMax { get; set; }

        double? PollutionPotentialStart { get; set; }

        double? AccumulationRate { get; set; }

        double? ErosionRate { get; set; }

        double? ConcentrationDry { get; set; }
    }
}
