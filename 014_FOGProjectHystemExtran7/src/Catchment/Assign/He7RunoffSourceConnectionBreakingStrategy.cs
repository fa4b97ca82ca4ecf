/*
 * Leaves the inherited core runoff-source connection-breaking behaviour unchanged.
 */
using FOG.Project.HystemExtran7.Catchment.Assign;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
  sealed class He7RunoffSourceConnectionBreakingStrategy : HeCoreRunoffSourceConnectionBreakingStrategy
  {
  }
}
