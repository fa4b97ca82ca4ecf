/*
 * Exposes the rain gauge items of this parameter set as an IFogUniqueIdRowProviderDataset of
 * IHe7Raingauge.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RaingaugeParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7Raingauge> Dataset { get; }
    }
}
