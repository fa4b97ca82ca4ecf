/*
 * Names one source group and lists the assignment strategies available for it.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogManualAssignmentGroupBySource
    {
        string DisplayName { get; }

        IList<IFogManualAssignmentStrategy> AssignmentStrategies { get; }
    }
}
