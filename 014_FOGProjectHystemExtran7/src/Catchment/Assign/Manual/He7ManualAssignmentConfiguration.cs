/*
 * Builds the manual-assignment configuration. Load fills the inherited AreaAssignmentGroups list
 * with three groups, each pairing a resource-named source type with the strategies that handle it.
 * Connection points come first, then catchments, then the six site runoff-source kinds. Each
 * strategy is handed the inherited Structure when it is built, so Structure needs a value when
 * Load runs; He7ManualAssignmentGui sets it in the object initializer that creates this object.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies;
using FOG.Project.HystemExtran7.Properties;
namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual
{
    internal sealed class He7ManualAssignmentConfiguration : FogManualAssignmentConfiguration
    {
        public override void Load()
        {
            // The three calls append to AreaAssignmentGroups in this order, so swapping them
            // changes the order of the groups in the list.
            InitializeConnectionPointAssignments();
            InitializeCatchmentAssignments();
            InitializeAreaAssignments();


        }

        private void InitializeAreaAssignments()
        {
            // One strategy per site element. All six use the same strategy class and differ only
            // in the element name passed to it.
            IFogManualAssignmentStrategy buildingsStrategy = new He7SiteRunoffSourceAssignmentStrategy(Structure, He7StructureConstants.Buildings.ELEMENT_NAME);
            IFogManualAssignmentStrategy roadsStrategy = new He7SiteRunoffSourceAssignmentStrategy(Structure, He7StructureConstants.Roads.ELEMENT_NAME);
            IFogManualAssignmentStrategy greensStrategy = new He7SiteRunoffSourceAssignmentStrategy(Structure, He7StructureConstants.Greens.ELEMENT_NAME);
            IFogManualAssignmentStrategy watersStrategy = new He7SiteRunoffSourceAssignmentStrategy(Structure, He7StructureConstants.Waters.ELEMENT_NAME);
            IFogManualAssignmentStrategy virtualAreasStrategy = new He7SiteRunoffSourceAssignmentStrategy(Structure, He7StructureConstants.VirtualAreas.ELEMENT_NAME);
            IFogManualAssignmentStrategy pointFlowSourceStrategy = new He7SiteRunoffSourceAssignmentStrategy(Structure, He7StructureConstants.PointFlowSource.ELEMENT_NAME);
            // This group is labelled with this project's own resource string, while the other two
            // groups use the common resources.
            FogManualAssignmentGroupBySource sitesGroup = new FogManualAssignmentGroupBySource(Resources.MANUAL_ASSIGNMENT_SITE_DATA_TYPE, buildingsStrategy, roadsStrategy, greensStrategy, watersStrategy, virtualAreasStrategy, pointFlowSourceStrategy);
            AreaAssignmentGroups.Add(sitesGroup);
        }

        private void InitializeConnectionPointAssignments()
        {
            // The combined, storm and sanitary connection-point strategies share the same
            // Structure and one connection-point source type.
            IFogManualAssignmentStrategy conPointStrategy = new He7CombinedConnectionPointAssignmentStrategy(Structure);
            IFogManualAssignmentStrategy stormConPointsStrategy = new He7StormConnectionPointAssignmentStrategy(Structure);
            IFogManualAssignmentStrategy sanitaryConPointsStrategy = new He7SanitaryConnectionPointAssignmentStrategy(Structure);
            FogManualAssignmentGroupBySource connectionPointsGroup = new FogManualAssignmentGroupBySource(Common.Properties.Resources.MANUAL_ASSIGNMENT_CONNECTION_POINT_TYPE, conPointStrategy, stormConPointsStrategy, sanitaryConPointsStrategy);
            AreaAssignmentGroups.Add(connectionPointsGroup);
        }
        private void InitializeCatchmentAssignments()
        {
            // A single strategy makes up the catchment group.
            IFogManualAssignmentStrategy catchmentStrategy = new He7CatchmentAssignmentStrategy(Structure);
            FogManualAssignmentGroupBySource catchmentsGroup = new FogManualAssignmentGroupBySource(Common.Properties.Resources.MANUAL_ASSIGNMENT_CATCHMENT_TYPE, catchmentStrategy);
            AreaAssignmentGroups.Add(catchmentsGroup);
        }
    }
}
