/*
 * A parameter set that also exposes its dataset of uniquely identified row providers.
 */
namespace FOG.Interfaces
{
    public interface IFogIndependentParameterSet<T> : IFogParameterSet where T : IFogObservableRowProvider
    {
        IFogUniqueIdRowProviderDataset<T> Dataset { get; }
    }
}
