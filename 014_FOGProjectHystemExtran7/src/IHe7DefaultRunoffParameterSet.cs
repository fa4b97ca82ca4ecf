/*
 * Parameter set exposing the unique-id row provider dataset of default runoff parameters.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7DefaultRunoffParameterSet : IFogParameterSet
    {
        // Properties
        IFogUniqueIdRowProviderDataset<IHe7DefaultRunoffParameters> Dataset { get; }
    }
}
