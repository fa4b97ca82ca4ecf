/*
 * Builds three file geodatabases in a fresh temporary folder, each shown as a point layer in a new
 * map. The first is handed to WorkspaceToEditDialog as the model workspace. While the modal dialog
 * runs, a Windows Forms timer reads the workspace names offered under the tree's single top node,
 * picks Strassen.gdb and clicks start editing. The test then checks the OK result, that the
 * model's database is not offered, and that the chosen workspace object comes back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Fog.Extension.Base;
using FOG.Common;
using Xunit;

namespace FOG.Tests.Extension
{
    /// <summary>
    /// The edit out of project command asks in its dialog which workspace of the map (other than
    /// the model's) to edit, and starts editing the one chosen.
    /// </summary>
    public class EditOutOfProjectTests
    {
        /// <summary>
        /// Returns the created workspace so the test can compare the dialog's selection with it by
        /// reference.
        /// </summary>
        private static IWorkspace AddLayerOfNewDatabase(IMap map, string path)
        {
            IWorkspace workspace = GdbUtils.CreateWorkspace(path);
            IFeatureClass points = GdbUtils.CreateFeatureClass(workspace, "Points", esriGeometryType.esriGeometryPoint, null);
            map.AddLayer(CartoUtils.CreateFeatureLayer(points));
            return workspace;
        }

        [Fact]
        public void The_dialog_offers_the_maps_workspaces_but_the_models_and_gives_the_one_chosen()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            IMap map = new MapClass();
            IWorkspace model = AddLayerOfNewDatabase(map, Path.Combine(folder, "Model.gdb"));
            AddLayerOfNewDatabase(map, Path.Combine(folder, "Kataster.gdb"));
            IWorkspace streets = AddLayerOfNewDatabase(map, Path.Combine(folder, "Strassen.gdb"));
            string[] offered = null;

            using (var dialog = new WorkspaceToEditDialog { ModelWorkspace = model, FocusMap = map })
            {
                // A Windows Forms timer ticks on the thread whose message loop ShowDialog runs, so
                // its handler can drive the modal dialog. Ticks before the dialog is visible do
                // nothing.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    if (!dialog.Visible) return;
                    // Stopped at once so the handler acts only one time; the click then ends
                    // ShowDialog.
                    timer.Stop();
                    var tree = (TreeView)dialog.Controls.Find("tvWorkspaces", true)[0];
                    TreeNode top = tree.Nodes.Cast<TreeNode>().Single();
                    offered = top.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    tree.SelectedNode = top.Nodes.Cast<TreeNode>().Single(n => n.Text == "Strassen.gdb");
                    ((Button)dialog.Controls.Find("btnStartEditing", true)[0]).PerformClick();
                };
                timer.Start();
                DialogResult result = dialog.ShowDialog();
                timer.Dispose();

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(new[] { "Kataster.gdb", "Strassen.gdb" }, offered);
                // Assert.Same demands the very workspace instance created above, not an equal one.
                Assert.Same(streets, dialog.SelectedWorkspace);
            }
        }
    }
}
