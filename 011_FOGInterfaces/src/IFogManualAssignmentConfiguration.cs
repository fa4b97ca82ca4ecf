/*
 * Loads manual assignment groups by source for a structure and lists them.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogManualAssignmentConfiguration
    {
        IFogStructure Structure { get; set; }

        IList<IFogManualAssignmentGroupBySource> AreaAssignmentGroups { get; }

        void Load();
    }
}
