/*
 * Checks that an editing operation created without an editor opens an edit session on a scratch
 * workspace, lets a feature be inserted, and on stop keeps the insert and leaves no session open.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using Xunit;

namespace FOG.Tests.Common
{
    public class EditingOperationTests
    {
        private static IFeatureClass CreatePoints(out IWorkspace workspace)
        {
            // Each call makes a new scratch workspace, so tests never share data.
            workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            return GdbUtils.CreateFeatureClass(workspace, "Points", esriGeometryType.esriGeometryPoint, null);
        }

        private static void AddPoint(IFeatureClass points)
        {
            using (var cursor = FOGCursor.MakeInsertCursor(points))
            {
                IFeatureBuffer buffer = points.CreateFeatureBuffer();
                buffer.Shape = GeometryUtils.CreatePointAsIs(1, 1);
                cursor.InsertFeature(buffer);
            }
        }

        [Fact]
        public void Stopped_operation_keeps_its_changes_and_closes_its_session()
        {
            IWorkspace workspace;
            var points = CreatePoints(out workspace);
            // StartEditing has to come before the insert, and StopEditing, given the operation
            // name, closes the session.
            var operation = FogWorkspaceEditingOperation.CreateWithoutEditor(workspace);

            operation.StartEditing();
            AddPoint(points);
            operation.StopEditing("add");

            Assert.Equal(1, GdbUtils.GetFeatureCount(points));
            Assert.False(((IWorkspaceEdit)workspace).IsBeingEdited());
        }
    }
}
