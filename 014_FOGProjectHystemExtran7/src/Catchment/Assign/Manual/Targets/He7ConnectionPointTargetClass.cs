/*
 * Target class for assigning runoff sources to connection points, bound by name to one
 * runoff-source element. It identifies a target by connection-point id, both in connection-table
 * rows and in assignments. It builds new unlocked assignments that link the chosen point to the
 * source and fills visualization rows with both geometries. It passes its element, fields and
 * structure on to the collector and the error checker.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.Catchment.Connection;
using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Collectors;
using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Errors;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Targets
{
    internal sealed class He7ConnectionPointTargetClass : FogAssignTargetClass, IHe7AssignableArea
    {
        private IFogStructure Structure { get; set; }
        public IFogField TypeField { get; private set; }
        public string RunoffSourceElementName { get; private set; }

        public He7ConnectionPointTargetClass(IFogStructure structure, string runoffSourceElementName)
        {
            Element = structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
            IdField = Element.Fields[StructureConstants.ConnectionPoints.CONNECTION_POINT_ID];
            // TypeField is looked up by a constant name and is passed on to the collector together
            // with the id field.
            TypeField = Element.Fields[He7StructureConstants.ConnectionPoints.TYPE];
            RunoffSourceElementName = runoffSourceElementName;
            Structure = structure;
        }

        public override string GetIdFrom(IFogConnectionTableRow connectionRow)
        {
            return connectionRow.ConnectionPointID;
        }

        /// <summary>
        /// For an assignment, the target id is its InletId, the same field the database reader
        /// fills.
        /// </summary>
        public override string GetIdFrom(IFogRunoffSourceAssignment assignment)
        {
            return assignment.InletId;
        }

        protected override FogAssignEntityCollector CreateAssignableItemsCollector()
        {
            return new He7ConnectionPointCollector()
            {
                TargetElement = Element,
                IdField = IdField,
                TypeField = TypeField
            };
        }

        public override IFogConnectionTableRowCollection FindAmong(IFogConnectionTableRowCollection rows, string id)
        {
            // A null collection falls back to the base lookup with null rather than failing here.
            if (rows != null)
            {
                return rows.FindItemsByConnectionPointID(new FogConnectionPointName(id));
            }
            return base.FindAmong(null, id);
        }

        /// <summary>
        /// A new link points from target.TargetName.Id to source.ID under RunoffSourceElementName
        /// and is marked assigned and unlocked; the GUI's interpreter then locks the links picked
        /// by hand.
        /// </summary>
        public override IFogRunoffSourceAssignment CreateNewAssignmentToInsert(IManualAssignmentSource source, IFogManualAssignmentNewTarget target)
        {
            return new FogRunoffSourceAssignment(target.TargetName.Id, RunoffSourceElementName, source.ID)
            {
                IsAssigned = true,
                IsLocked = false
            };
        }

        public void SetGeometry(IGeometry sourceGeometry, IGeometry targetGeometry, IFogConnectionTableRow row)
        {
            HeConnectionVisualizationRow connectionVisualizationTableRow = row as HeConnectionVisualizationRow;

            // Only an HeConnectionVisualizationRow with a non-null source geometry is filled, so
            // any other row or a null source leaves the row untouched. The target geometry is
            // stored as passed, while the area geometry goes through GeometryUtils.CreateCopy.
            if (sourceGeometry != null && connectionVisualizationTableRow != null)
            {   
                connectionVisualizationTableRow.ConnectionPointGeometry = targetGeometry;
                connectionVisualizationTableRow.AreaGeometry = GeometryUtils.CreateCopy(sourceGeometry);
            }
        }


        protected override FogAssignErrorChecker CreateErrorChecker()
        {
            return new He7ConnectionPointAssignErrorChecker()
            {
                AssignTarget = this,
                IdField = IdField,
                Structure = Structure,
                ConnectionTypeFinder = new He7RunoffSourceConnectionTypeBatchFinder()
                {
                    Structure = Structure
                }
            };
        }
    }
}
