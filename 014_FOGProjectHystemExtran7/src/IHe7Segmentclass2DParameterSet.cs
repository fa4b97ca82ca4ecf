/*
 * Exposes the 2D segment class items of this parameter set as an IFogUniqueIdRowProviderDataset.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7Segmentclass2DParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7Segmentclass2D> Dataset { get; }
    }
}
