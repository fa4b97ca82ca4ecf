/*
 * Exposes the rain raster items of this parameter set as an IFogUniqueIdRowProviderDataset of
 * IHe7RainRaster.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RainRasterParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7RainRaster> Dataset { get; }
    }
}
