/*
 * Extends the shared row updater for this project type by adjusting the two rule lists it builds,
 * one for existing rows and one for new rows. In both lists the generic pipe length rule is
 * swapped for He7UpdatePipeLengthRule, and extra rules are appended after the base ones. Move
 * notifications are forwarded only to the pipe length rules in m_rowUpdateRules, which resets
 * their prompt state at the start and end of each move.
 */
using FOG.Interfaces;
using FOG.Project.Objects.Synchronization;
using FOG.Project.Objects.Synchronization.Rules;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    internal class He7DatasetRowsUpdater : FogDatasetRowsUpdater
    {
        private readonly ElementToStructureTypeMapping m_elementToStructureTypeMapping = new ElementToStructureTypeMapping();

        protected override FogDatasetRowUpdateRuleCollection CreateExistingRowUpdateRules()
        {
            var rowUpdateRules = base.CreateExistingRowUpdateRules();
            // Only existing rows get the connection point rule swapped and the manhole coupling
            // and HeUpdateBauwerkGeometryStateRule rules appended; new rows do not.
            rowUpdateRules.Replace<UpdatePipeLengthRule, He7UpdatePipeLengthRule>();
            rowUpdateRules.Replace<UpdateConnectionPointPositionRule, He7UpdateConnectionPointPositionRule>();
            rowUpdateRules.Add(new UpdatePipeDependentObjectsRule());
            rowUpdateRules.Add(new He7UpdatePointSourceCoordinatesRule());
            rowUpdateRules.Add(new He7UpdateRaingaugeCoordinatesRule());
            rowUpdateRules.Add(new Coupling2DManholeConvertedToOrdinaryManholeObjectsRule());
            rowUpdateRules.Add(new HeUpdateBauwerkGeometryStateRule());
            return rowUpdateRules;
        }

        protected override FogDatasetRowUpdateRuleCollection CreateNewRowInitializationRules()
        {
            var rowUpdateRules = base.CreateNewRowInitializationRules();
            rowUpdateRules.Replace<UpdatePipeLengthRule, He7UpdatePipeLengthRule>();
            rowUpdateRules.Add(new UpdatePipeDependentObjectsRule());
            rowUpdateRules.Add(new He7UpdatePointSourceCoordinatesRule());
            rowUpdateRules.Add(new He7UpdateRaingaugeCoordinatesRule());
            // The pollutant rules are added only for new rows.
            // He7UpdatePointFlowSourcePollutantRule, for example, inserts a zero-concentration row
            // for each pollutant that a new point source lacks.
            rowUpdateRules.Add(new He7UpdatePollutantRulePointSources());
            rowUpdateRules.Add(new He7UpdatePollutantRuleRunoffParameters());
            rowUpdateRules.Add(new He7UpdatePollutantRuleSubcatchments());
            rowUpdateRules.Add(new He7UpdatePointFlowSourcePollutantRule());
            rowUpdateRules.Add(new He7UpdateRunoffParametersPollutantsRule());
            rowUpdateRules.Add(new He7UpdateSubcatchmentPollutantRule());
            return rowUpdateRules;
        }

        public override void MovingNetworkElementsStarted()
        {
            foreach (FogDatasetRowUpdateRule rule in m_rowUpdateRules)
            {
                // Rules of any other type ignore move notifications.
                if (rule is He7UpdatePipeLengthRule He7UpdatePipeLengthRule)
                {
                    He7UpdatePipeLengthRule.MovingNetworkElementsStarted();
                }
            }
        }

        public override void MovingNetworkElementsFinished()
        {
            foreach (FogDatasetRowUpdateRule rule in m_rowUpdateRules)
            {
                if (rule is He7UpdatePipeLengthRule He7UpdatePipeLengthRule)
                {
                    He7UpdatePipeLengthRule.MovingNetworkElementsFinished();
                }
            }
        }

        /// <summary>
        /// Delegates to the mapping field, so callers of the updater get the same name-to-type
        /// result.
        /// </summary>
        public HePipeStructureType GetStructureTypeForElement(IFogElement element)
        {
            return m_elementToStructureTypeMapping.GetStructureTypeForElement(element);
        }
    }
}
