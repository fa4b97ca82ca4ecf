/*
 * Manual-assignment strategy for catchment features. The constructor binds it to the catchment
 * element and its ID field, offers one connection-point target class, and wires a connection
 * validator that calls back into this strategy. New links start assigned and unlocked. Connection
 * lookups use a runoff-source name when the rows are an HE collection. Forbidden-assignment checks
 * go to the validator.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies
{
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Interfaces;
    using FOG.Project.Catchment.Assignment.Manual;
    using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Collectors;
    using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Targets;
    using FOG.Project.HystemExtran7.Properties;
    using ESRI.ArcGIS.Carto;
    using FOG.Project.Catchment.Connection;

    internal class He7CatchmentAssignmentStrategy : ManualAssignmentStrategy, IHe7ManualAssignmentStrategy
    {
        #region Constructors

        public He7CatchmentAssignmentStrategy(IFogStructure structure)
        {
            Structure = structure;

            DisplayName = Resources.MANUAL_ASSIGNMENT_TARGET_CATCHMENT;

            Element = structure[StructureConstants.Catchments.ELEMENT_NAME];
            IdField = Element.Fields.IDField;

            // Only one target class is offered: connection points, keyed by this catchment
            // element's internal name.
            Targets = new IFogAssignTargetClass[] {
                new He7ConnectionPointTargetClass(structure, Element.InternalName),
            };

            // The validator keeps a reference back to this strategy so it can build prospective
            // assignments through CreateNewAssignmentToInsert, which reads Element at call time.
            ConnectionValidator = new He7CatchmentConnectionValidator
                {
                    OwnerStrategy = this,
                    Structure = structure,
                };
        }

        #endregion

        #region Properties

        protected IFogStructure Structure { get; private set; }

        private He7CatchmentConnectionValidator ConnectionValidator { get; set; }

        #endregion

        #region Methods

        public sealed override string GetIdFrom(IFogConnectionTableRow connectionRow)
        {
            return connectionRow.SourceItemID;
        }

        public override string GetIdFrom(IFogRunoffSourceAssignment assignment)
        {
            return assignment.SourceId;
        }

        public sealed override IFogRunoffSourceAssignment CreateNewAssignmentToInsert(IManualAssignmentSource source, IFogManualAssignmentNewTarget target)
        {
            return CreateNewAssignmentToInsert(source.ID, target.TargetName.Id);
        }

        public IFogRunoffSourceAssignment CreateNewAssignmentToInsert(string sourceId, string targetId)
        {
            // The constructor takes the target ID first, then the element's internal name, then
            // the source ID. The new row is marked assigned and unlocked so it counts as a fresh,
            // editable link.
            var newAssignment = new FogRunoffSourceAssignment(targetId, Element.InternalName, sourceId);
            newAssignment.IsAssigned = true;
            newAssignment.IsLocked = false;
            return newAssignment;
        }

        public sealed override IFogConnectionTableRowCollection FindAmong(IFogConnectionTableRowCollection rows, string id)
        {
            // HE-specific optimization for catchments, because the main internal name of connections can vary
            if (rows is HeConnectionTableRowCollection) {
                // For HE collections the lookup goes by a runoff-source name built from the
                // catchment element and the ID, not by the base search on the bare id.
                var catchmentName = new FogRunoffSourceName(Element, id);
                return rows.FindItemsByRunoffSourceID(catchmentName);
            }
            
            return base.FindAmong(rows, id);
        }

        protected sealed override FogAssignEntityCollector CreateAssignableItemsCollector()
        {
            var collector = new He7CatchmentCollector {
                    TargetElement = Element,
                    IdField = IdField,
                };
            return collector;
        }

        public sealed override bool HasSelectedFeatures()
        {
            bool hasTarget = false;

            IFeatureLayer layer = Element.ESRIFeatureLayer;
            // Returns false without querying when the catchment layer cannot be used in
            // assignment.
            if (CanBeUsedInAssignment(layer)) {

                // The filter fetches only the ID field and skips features whose ID is null, so a
                // selected feature without an ID does not count.
                IQueryFilter queryFilter = CreateCompatibleQueryFilter();
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(layer, queryFilter, true, CursorOptions.Selected)) {
                    // Only the first selected row is read; one hit is enough to answer.
                    hasTarget = cursor.GetNext();
                }
                // The filter is released after the using block has disposed the cursor.
                CommonUtils.ReleaseComObject(queryFilter);
            }

            return hasTarget;
        }

        private IQueryFilter CreateCompatibleQueryFilter()
        {
            string fields = FOGCursor.MakeFieldsList(Element, true, false, IdField.InternalName);
            string whereClause = FogQueryConstructor.FieldIsNotNull(IdField.ESRIName);
            return GdbUtils.CreateQueryFilter(fields, whereClause);
        }
        
        public void SetGeometry(IFogConnectionTableRow row, IGeometry geometry)
        {
            // Rows that are not HeConnectionVisualizationRow are left untouched; for HE rows only
            // the area geometry is set.
            var connection = row as HeConnectionVisualizationRow;
            if (connection != null) {
                connection.AreaGeometry = geometry;
            }
        }

        /// <summary>
        /// assignmentsDomain is not consulted; the decision rests entirely on the validator.
        /// </summary>
        public bool IsFeatureAssignmentForbidden(IManualAssignmentSource assignmentSource, IFogManualAssignmentNewTarget newTarget,  IFogRunoffSourceAssignmentDomain assignmentsDomain)
        {
            // currently, only check for forbidden operations during
            // user do the catchment => runoff source link selection
            return ConnectionValidator.IsFeatureAssignmentForbidden(assignmentSource, newTarget);
        }

        #endregion
    }
}
