/*
 * Connection-point assignment strategy for storm sewers, offering the site target classes from
 * SiteAssignmentTargetProvider.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies
{
    internal sealed class He7StormConnectionPointAssignmentStrategy : He7ConnectionPointAssignmentStrategy
    {
        public He7StormConnectionPointAssignmentStrategy(IFogStructure structure)
            :base(structure)
        {
            SewerType = HeSewerType.Storm;
            DisplayName = Resources.SEWER_TYPE_STORM;
            Targets = new SiteAssignmentTargetProvider(structure).Targets;
        }
    }
}
