/*
 * Manual-assignment strategy for one site runoff-source element, chosen by name at construction.
 * It binds that element and its ID field, the catchment element, and an HE7 runoff-source dataset
 * created by the catchment model. It offers connection-point targets and hands
 * forbidden-assignment checks to a runoff-source validator that calls back into this strategy.
 * Assignable items are gathered by a site collector fed with the catchment element and that
 * dataset.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies
{
    using System.Linq;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Interfaces;
    using FOG.Project.Catchment.Assignment.Manual;
    using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Collectors;
    using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Targets;
    using FOG.Project.HystemExtran7.Properties;
    using FOG.Project.Catchment.Connection;

    internal sealed class He7SiteRunoffSourceAssignmentStrategy : ManualAssignmentStrategy, IHe7ManualAssignmentStrategy
    {
        #region Constructors

        public He7SiteRunoffSourceAssignmentStrategy(
            IFogStructure structure,
            string elementName)
        {
            // Structure must be assigned first, because the dataset line reads it through the
            // property.
            Structure = structure;

            Element = structure[elementName];
            // The explicit cast throws InvalidCastException if the catchment model returns a
            // dataset of another type.
            RunoffDataset = (IHe7RunoffSourceAssignmentDataset) Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(Element);
            DisplayName = Element.DisplayName;
            IdField = Element.Fields.IDField;
            CatchmentElement = structure[StructureConstants.Catchments.ELEMENT_NAME];
            Targets = new IFogAssignTargetClass[] {
                new He7ConnectionPointTargetClass(structure, Element.InternalName),
            };
            ConnectionValidator = new He7RunoffSourceConnectionValidator
                {
                    OwnerStrategy = this,
                    Structure = structure,
                };
        }

        #endregion

        #region Properties

        private IFogStructure Structure { get; set; }

        private IHe7RunoffSourceAssignmentDataset RunoffDataset { get; set; }

        private He7RunoffSourceConnectionValidator ConnectionValidator { get; set; }

        public IFogElement CatchmentElement { get; private set; }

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
            // Argument order matches the catchment strategy: target ID, element internal name,
            // source ID. The link starts assigned and unlocked.
            var newAssignment = new FogRunoffSourceAssignment(target.TargetName.Id, Element.InternalName, source.ID);
            newAssignment.IsAssigned = true;
            newAssignment.IsLocked = false;
            return newAssignment;
        }

        public sealed override IFogConnectionTableRowCollection FindAmong(IFogConnectionTableRowCollection rows, string id)
        {
            // HE-specific optimization for catchments, because the main internal name of connections can vary
            if (rows is HeConnectionTableRowCollection) {
                // For HE collections, rows are looked up by a runoff-source name built from this
                // element and the ID.
                var runoffSourceName = new FogRunoffSourceName(Element, id);
                return rows.FindItemsByRunoffSourceID(runoffSourceName);
            }

            return base.FindAmong(rows, id);
        }

        protected sealed override FogAssignEntityCollector CreateAssignableItemsCollector()
        {
            return CreateSiteAreaCollector();
        }

        public void SetGeometry(IFogConnectionTableRow row, IGeometry geometry)
        {
            // Only HE visualization rows receive the area geometry; other row types are ignored.
            var connection = row as HeConnectionVisualizationRow;
            if (connection != null) {
                connection.AreaGeometry = geometry;
            }
        }

        public override bool HasSelectedFeatures()
        {
            IFeatureLayer layer = Element.ESRIFeatureLayer;
            // An unusable layer means no selection is searched.
            if (!CanBeUsedInAssignment(layer)) {
                return false;
            }

            // Only the ID field is fetched and rows with a null ID are excluded, so the answer is
            // whether any selected feature has an ID.
            string fields = FOGCursor.MakeFieldsList(Element, true, false, IdField.InternalName);
            string whereClause = FogQueryConstructor.FieldIsNotNull(IdField.ESRIName);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(fields, whereClause);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(layer, queryFilter, true, CursorOptions.Selected)) {
                return cursor.Features.Any();
            }
        }

        private HeSiteRunoffSourceCollector CreateSiteAreaCollector()
        {
            // Both values set here are the ones bound in the constructor, so the collector works
            // on the same dataset as this strategy.
            HeSiteRunoffSourceCollector collector = new He7SiteRunoffSourceCollector();
            collector.CatchmentElement = CatchmentElement;
            collector.RunoffDataset = RunoffDataset;
            return collector;
        }

        /// <summary>
        /// assignmentsDomain is not read; the validator alone decides.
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
