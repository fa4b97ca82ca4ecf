/*
 * Adds flags to the simplified two-inlet assignment telling whether storm, sanitary or combined
 * assignment is possible.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
  internal interface IHe7MultipleRunoffAreaAssignment :
    IHe7MultipleSimplifiedRunoffAreaAssignment, IFogRunoffAreaAssignment
  {
    bool CanAssignStorm { get; }
    bool CanAssignSanitary { get; }
    bool CanAssignCombined { get; }
  }
}
