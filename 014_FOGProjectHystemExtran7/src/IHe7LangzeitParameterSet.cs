/*
 * Parameter set exposing its IHe7Langzeit rows through a unique-id row provider dataset.
 */
using FOG.Interfaces;
using FOG;

namespace FOG.Project.HystemExtran7
{
  internal interface IHe7LangzeitParameterSet : IFogParameterSet
  {
    IFogUniqueIdRowProviderDataset<IHe7Langzeit> Dataset { get; }
  }
}
