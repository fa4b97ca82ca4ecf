/*
 * Wraps a unique-id dataset of pollutant rows.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7PollutantParameterSet : IFogParameterSet
  {
    IFogUniqueIdRowProviderDataset<IHe7Pollutant> Dataset { get; } 
  }
}
