/*
 * Exposes the soil type items of this parameter set as an IFogUniqueIdRowProviderDataset.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SoilTypeParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7SoilType> Dataset { get; }
    }
}
