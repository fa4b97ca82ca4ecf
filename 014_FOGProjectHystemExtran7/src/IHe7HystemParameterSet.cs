/*
 * Pairs a unique-id dataset of Hystem parameter rows with a dependent dataset of their rain
 * assignments.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7HystemParameterSet : IFogParameterSet
  {
    IFogUniqueIdRowProviderDataset<IHe7Hystem> Dataset { get; }

    IFogDependentSpecificObjectDataset<IHe7HystemRainAssignment> RainAssignmentDataset { get; }
  }
}
