/*
 * Wraps a unique-id dataset of KOSTRA rain parameter rows.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7KostraParameterSet : IFogParameterSet
  {
    IFogUniqueIdRowProviderDataset<IHe7Kostra> Dataset { get; }
  }
}
