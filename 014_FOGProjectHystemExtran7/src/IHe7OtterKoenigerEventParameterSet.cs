/*
 * Parameter set exposing its IHe7OtterKoenigerEvent rows through a unique-id row provider dataset.
 */
using FOG.Interfaces;
using FOG;

namespace FOG.Project.HystemExtran7
{
  internal interface IHe7OtterKoenigerEventParameterSet : IFogParameterSet
  {
    IFogUniqueIdRowProviderDataset<IHe7OtterKoenigerEvent> Dataset { get; }
  }
}
