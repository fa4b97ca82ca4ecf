/*
 * A parameter set manager that also exposes the typed HYSTEM-EXTRAN parameter sets.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  public interface IHe7ParameterSetManager : IFogParameterSetManager
  {
    IHe7ParameterSets ParameterSets { get; }
  }
}
