/*
 * Wraps a unique-id dataset of model generator parameter rows.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7ModelGeneratorParameterSet : IFogParameterSet
  {
    IFogUniqueIdRowProviderDataset<IHe7ModelGeneratorParameters> Dataset { get; }
  }
}
