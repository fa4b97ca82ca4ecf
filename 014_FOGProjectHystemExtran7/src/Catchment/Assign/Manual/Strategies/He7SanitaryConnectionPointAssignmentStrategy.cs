/*
 * Connection-point assignment strategy for sanitary sewers, offering the site target classes from
 * SiteAssignmentTargetProvider.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies
{
    internal sealed class He7SanitaryConnectionPointAssignmentStrategy : He7ConnectionPointAssignmentStrategy
    {
        public He7SanitaryConnectionPointAssignmentStrategy(IFogStructure structure)
            : base(structure)
        {
            SewerType = HeSewerType.Sanitary;
            DisplayName = Resources.SEWER_TYPE_SANITARY;
            Targets = new SiteAssignmentTargetProvider(structure).Targets;
        }
    }
}
