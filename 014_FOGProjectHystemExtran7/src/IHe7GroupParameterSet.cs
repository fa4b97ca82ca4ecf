/*
 * Pairs a unique-id dataset of groups with a dependent dataset of their group items.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7GroupParameterSet : IFogParameterSet
  {
    IFogUniqueIdRowProviderDataset<IHe7Group> Dataset { get; }

    IFogDependentSpecificObjectDataset<IHe7GroupItem> GroupItemDataset { get; }
  }
}
