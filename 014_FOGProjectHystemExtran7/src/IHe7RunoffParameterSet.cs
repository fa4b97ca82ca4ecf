/*
 * Pairs the runoff parameter dataset with a dependent dataset that holds the pollutant parameters
 * belonging to those runoff parameters.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RunoffParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7RunoffParameters> Dataset { get; }
        IFogDependentSpecificObjectDataset<IHe7RunoffPollutantParameters> PollutantDataset { get; }
    }
}
