/*
 * Cloneable runoff-area assignment holding separate sanitary and storm inlet ids, each with its
 * own lock flag.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
  internal interface IHe7MultipleSimplifiedRunoffAreaAssignment : 
    IFogRunoffAreaAssignment, IFogClone
  {
    string SanitaryInletId { get; set; }
    string StormInletId { get; set; }
    bool IsSanitaryLocked { get; set; }
    bool IsStormLocked { get; set; }
  }
}
