/*
 * Exposes settlement types as the dataset of this parameter set, together with a dependent dataset
 * of their pollutant values.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SubcatchmentParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7SettlementType> Dataset { get; }
        IFogDependentSpecificObjectDataset<IHe7SettlementTypePollutant> PollutantDataset { get; }
    }
}
