/*
 * Parameter set that gives access to a unique-id row provider dataset of cross-section lists.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7CrossSectionListsParameterSet : IFogParameterSet
    {
        // Properties
        IFogUniqueIdRowProviderDataset<IHe7CrossSectionList> Dataset { get; }
    }
}
