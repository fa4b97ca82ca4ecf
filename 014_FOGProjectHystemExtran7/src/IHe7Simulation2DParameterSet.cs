/*
 * Exposes the 2D simulation items of this parameter set as an IFogUniqueIdRowProviderDataset.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7Simulation2DParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7Simulation2D> Dataset { get; }
    }
}
