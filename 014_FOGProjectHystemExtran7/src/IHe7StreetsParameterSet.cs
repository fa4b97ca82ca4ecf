/*
 * Exposes the street items of this parameter set as an IFogUniqueIdRowProviderDataset.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7StreetsParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7Street> Dataset { get; }
    }
}
