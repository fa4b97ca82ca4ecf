/*
 * Base for HE7 target classes whose targets are runoff-source areas of one element. It maps
 * connection rows and assignments back to an ID only when they belong to this element, and it
 * creates new assignments. It finds connection rows by runoff-source name for HE collections and
 * writes connection-point and area geometry onto HE visualization rows.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Targets
{
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Interfaces;
    using FOG.Project.Catchment.Assignment.Manual;
    using FOG.Project.Catchment.Connection;

    public abstract class He7RunoffSourceTargetClass :
        FogAssignTargetClass,
        IHe7AssignableArea
    {
        #region Methods

        public sealed override string GetIdFrom(IFogConnectionTableRow connectionRow)
        {
            // A row is claimed only if it is an HE visualization row whose area dataset name
            // equals this element's DB name; any other row yields null.
            if (connectionRow is HeConnectionVisualizationRow) {
                var heConnectionRow = (HeConnectionVisualizationRow) connectionRow;
                if (heConnectionRow.AreaDatasetName == Element.DBName) {
                    return connectionRow.SourceItemID;
                }
            }

            return null;
        }

        public override string GetIdFrom(IFogRunoffSourceAssignment assignment)
        {
            // Assignments from another source element return null.
            if (assignment.SourceElementName == Element.InternalName) {
                return assignment.SourceId;
            }

            return null;
        }

        public sealed override IFogRunoffSourceAssignment CreateNewAssignmentToInsert(
            IManualAssignmentSource source,
            IFogManualAssignmentNewTarget target)
        {
            // Here the source ID is the first argument and the target ID the last.
            var newAssignment = new FogRunoffSourceAssignment(source.ID, Element.InternalName, target.TargetName.Id);
            newAssignment.IsAssigned = true;
            newAssignment.IsLocked = false;
            return newAssignment;
        }

        public sealed override IFogConnectionTableRowCollection FindAmong(IFogConnectionTableRowCollection rows, string id)
        {
            // HE-specific optimization for catchments, because the main internal name of connections can vary
            if (rows is HeConnectionTableRowCollection) {
                var runoffSourceName = new FogRunoffSourceName(Element, id);
                return rows.FindItemsByRunoffSourceID(runoffSourceName);
            }

            return base.FindAmong(rows, id);
        }

        public void SetGeometry(IGeometry sourceGeometry, IGeometry targetGeometry, IFogConnectionTableRow row)
        {
            var connection = row as HeConnectionVisualizationRow;
            // Nothing is written when the source geometry is null or the row is not an HE row, not
            // even the area. Otherwise the connection point gets the result of
            // GeometryUtils.CreateCopy and the area gets targetGeometry as passed, even if null.
            if (sourceGeometry != null && connection != null) {
                var sourceGeometryCopy = GeometryUtils.CreateCopy(sourceGeometry);
                connection.ConnectionPointGeometry = sourceGeometryCopy;

                connection.AreaGeometry = targetGeometry;
            }
        }

        #endregion
    }
}
