/*
 * Flags for cross section openness; All is Open and Close combined (1 | 2 = 3).
 */
using System;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    [Flags]
    internal enum CrossSectionOpenStatuses
    {
        Open = 1,
        Close = 2,
        All = 3
    }
}
