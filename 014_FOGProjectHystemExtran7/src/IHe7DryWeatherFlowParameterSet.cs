/*
 * Parameter set exposing the unique-id row provider dataset of dry weather flows.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7DryWeatherFlowParameterSet : IFogParameterSet
    {
        // Properties
        IFogUniqueIdRowProviderDataset<IHe7DryWeatherFlow> Dataset { get; }
    }
}
