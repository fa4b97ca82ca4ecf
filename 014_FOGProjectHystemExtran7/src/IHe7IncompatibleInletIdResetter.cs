/*
 * Resets inlet ids on areas within a settable Structure; Initialize is a separate call from
 * ResetInletIdsForAreas, which takes the inlet ids to reset.
 */
namespace FOG.Project.HystemExtran7
{
  using System.Collections.Generic;
  using FOG.Interfaces;

  internal interface IHe7IncompatibleInletIdResetter
  {
    IFogStructure Structure { get; set; }

    void Initialize();

    void ResetInletIdsForAreas(IEnumerable<string> inletIds);
  }
}
