/*
 * Connection-point assignment strategy for combined sewers, offering the site target classes from
 * SiteAssignmentTargetProvider.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies
{
    internal sealed class He7CombinedConnectionPointAssignmentStrategy : He7ConnectionPointAssignmentStrategy
    {
        public He7CombinedConnectionPointAssignmentStrategy (IFogStructure structure)
            :base (structure)
        {
            SewerType = HeSewerType.Combined;
            DisplayName = Resources.SEWER_TYPE_COMBINED;
            Targets = new SiteAssignmentTargetProvider (structure).Targets;
        }
    }
}
