/*
 * Pairs a unique-id dataset of meta groups with a dependent dataset of their group assignments.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7MetaGroupParameterSet : FOG.Interfaces.IFogParameterSet
  {
    IFogUniqueIdRowProviderDataset<IHe7MetaGroup> Dataset { get; }

    IFogDependentSpecificObjectDataset<IHe7MetaGroupAssigment> AssignmentDataset { get; }
  }
}
