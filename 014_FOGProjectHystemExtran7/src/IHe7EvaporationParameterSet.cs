/*
 * Parameter set exposing the unique-id dataset of evaporation records.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7EvaporationParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7Evaporation> Dataset { get; }
    }
}
