/*
 * Drives the catchment extension's manual assignment tools as a user would, inside a
 * He7ProjectFixture with a map view. Each tool is found through the host's registrar and command
 * bars, created, activated by invoking the protected OnClicked through reflection, and then fed
 * mouse drags and key presses. Drag takes map coordinates and turns them into screen pixels, so
 * each gesture can be written in map units. Each test ends by checking that the fixture's output
 * is empty and that StormInletID of the intended features, read back from the table, now holds H1.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArcMap;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using Fog.HystemExtran.Extension.Catchment;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FogHeInterfaces;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Catchment
{
    public class ManualAssignmentToolTests
    {
        [Fact]
        public void Site_areas_chosen_as_sources_are_dragged_over_and_assigned_to_the_connection_point_clicked_after_space()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The box 19,-1 to 21,1 dragged later surrounds 20,0, which lies between the
                // coordinates 0,0 and 40,0 given here.
                fixture.AddConnectionPoint("H1", 0, 0, 40, 0, HeSewerType.Storm);
                // The building spans 5,10 to 25,30, so the first drag box, 4,9 to 26,31, encloses
                // it with one unit to spare on each side.
                IFeature building = fixture.AddArea("Building", "G1", 5, 10, 25, 30);
                ((IMxDocument)fixture.Host.Application.Document).ActiveView.Extent = new EnvelopeClass { XMin = -20, YMin = -20, XMax = 60, YMax = 60 };
                ((IHe7CatchmentEngine)fixture.Structure.Catchment).CurrentManualAssignmentSourceType = ManualAssignmentSourceType.SiteArea;
                // The command is taken from the host's command bars by its registered id, not
                // constructed directly, so it carries its registration with the host.
                var item = (HostCommandItem)fixture.Host.Application.HostCommandBars.Find(fixture.Host.Registrar.Find(typeof(ManualAssignmentTool).FullName).ClsidText);
                var tool = (ITool)item.EnsureCommand();
                // OnClicked is non-public in FogBaseMxCommandItem, so reflection activates the
                // tool the way a click on its button would.
                typeof(Fog.Extension.Impl.FogBaseMxCommandItem).GetMethod("OnClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, null);

                // The steps run inside fixture.Answer with a handler that does nothing, named for
                // the expectation that no dialog opens.
                fixture.Answer("NoDialogExpected", dialog => { }, () =>
                {
                    Drag(fixture, tool, 4, 9, 26, 31);
                    // Space ends the choice of sources, and the next drag picks the connection
                    // point they are assigned to.
                    tool.OnKeyDown((int)Keys.Space, 0);
                    Drag(fixture, tool, 19, -1, 21, 1);
                });

                // An empty output shows that nothing was reported while the tool ran.
                Assert.Equal(string.Empty, fixture.Output.ToString());
                IFogElement buildings = fixture.Structure["Building"];
                // The row is read again by its OID, so the check sees the stored value rather than
                // the feature object created before the assignment.
                Assert.Equal("H1", buildings.GetRowValue(buildings.ESRITable.GetRow(building.OID), "StormInletID"));
            }
        }

        [Fact]
        public void A_catchment_dragged_over_and_then_a_storm_connection_point_dragged_over_is_assigned_to_it_on_return()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddConnectionPoint("H1", 0, 0, 40, 0, HeSewerType.Storm);
                IFeature catchment = fixture.AddArea("Catchment", "C1", 5, 10, 25, 30);
                ((IMxDocument)fixture.Host.Application.Document).ActiveView.Extent = new EnvelopeClass { XMin = -20, YMin = -20, XMax = 60, YMax = 60 };
                ((IEditor)fixture.Host.Application.FindExtensionByName("ESRI Object Editor")).StartEditing(fixture.Workspace);
                // This command, unlike the tool above, opens an assignment dialog in which the
                // kind of source is chosen.
                var item = (HostCommandItem)fixture.Host.Application.HostCommandBars.Find(fixture.Host.Registrar.Find(typeof(ManualCatchmentAssignmentCommand).FullName).ClsidText);
                var tool = (ITool)item.EnsureCommand();
                typeof(Fog.Extension.Impl.FogBaseMxCommandItem).GetMethod("OnClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, null);
                // The dialog stays open while the test carries on, so it is found among the open
                // forms by its type name.
                Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().Single(form => form.GetType().Name == "FogManualAssignmentDialog");
                var features = (ComboBox)He7ProjectFixture.Controls(dialog).Single(control => control.Name == "cmbFeature");
                // Choosing the catchment entry makes catchments the sources: the first drag picks
                // C1 and the second picks the target H1.
                features.SelectedIndex = features.Items.Cast<object>().ToList().FindIndex(feature => feature.ToString() == FOG.Common.Properties.Resources.MANUAL_ASSIGNMENT_CATCHMENT_TYPE);

                Drag(fixture, tool, 4, 9, 26, 31);
                Drag(fixture, tool, 19, -1, 21, 1);
                var tree = (TreeView)He7ProjectFixture.Controls(dialog).Single(control => control.Name == "trvAssignments");
                // The tree shows each source under a node keyed by layer and id, here
                // Catchment_C1, with the chosen connection point as its only child.
                Assert.Equal("H1", tree.Nodes["Catchment_C1"].Nodes.Cast<TreeNode>().Single().Text);
                // Return commits what the tree holds.
                tool.OnKeyDown((int)Keys.Return, 0);

                Assert.Equal(string.Empty, fixture.Output.ToString());
                IFogElement catchments = fixture.Structure["Catchment"];
                Assert.Equal("H1", catchments.GetRowValue(catchments.ESRITable.GetRow(catchment.OID), "StormInletID"));
            }
        }

        [Fact]
        public void Checking_one_catchment_under_an_unchecked_connection_point_assigns_that_catchment_alone()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // A combined-sewer connection point still ends up in StormInletID, as the asserts
                // below show.
                fixture.AddConnectionPoint("H1", 0, 0, 40, 0, HeSewerType.Combined);
                IFeature first = fixture.AddArea("Catchment", "C1", 5, 10, 15, 30);
                // C1 spans x 5 to 15 and C2 spans x 25 to 35, so the later drag box 4,9 to 36,31
                // encloses both.
                IFeature second = fixture.AddArea("Catchment", "C2", 25, 10, 35, 30);
                ((IMxDocument)fixture.Host.Application.Document).ActiveView.Extent = new EnvelopeClass { XMin = -20, YMin = -20, XMax = 60, YMax = 60 };
                ((IEditor)fixture.Host.Application.FindExtensionByName("ESRI Object Editor")).StartEditing(fixture.Workspace);
                var item = (HostCommandItem)fixture.Host.Application.HostCommandBars.Find(fixture.Host.Registrar.Find(typeof(ManualCatchmentAssignmentCommand).FullName).ClsidText);
                var tool = (ITool)item.EnsureCommand();
                typeof(Fog.Extension.Impl.FogBaseMxCommandItem).GetMethod("OnClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, null);
                Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().Single(form => form.GetType().Name == "FogManualAssignmentDialog");
                var features = (ComboBox)He7ProjectFixture.Controls(dialog).Single(control => control.Name == "cmbFeature");
                // With connection points as the source kind the order reverses: the first drag
                // picks H1 and the second picks the catchments.
                features.SelectedIndex = features.Items.Cast<object>().ToList().FindIndex(feature => feature.ToString() == FOG.Common.Properties.Resources.MANUAL_ASSIGNMENT_CONNECTION_POINT_TYPE);

                Drag(fixture, tool, 19, -1, 21, 1);
                Drag(fixture, tool, 4, 9, 36, 31);
                var tree = (TreeView)He7ProjectFixture.Controls(dialog).Single(control => control.Name == "trvAssignments");
                // Under the single top node, H1, there is one child for each catchment the drag
                // caught.
                TreeNode[] targets = tree.Nodes[0].Nodes.Cast<TreeNode>().ToArray();
                Assert.Equal(2, targets.Length);
                foreach (TreeNode target in targets)
                {
                    target.Checked = false;
                }
                // After every child is unchecked, only C1 is checked again, which leaves the H1
                // node itself unchecked, the case the test name covers.
                targets.Single(target => target.Text == "C1").Checked = true;
                tool.OnKeyDown((int)Keys.Return, 0);

                Assert.Equal(string.Empty, fixture.Output.ToString());
                IFogElement catchments = fixture.Structure["Catchment"];
                Assert.Equal("H1", catchments.GetRowValue(catchments.ESRITable.GetRow(first.OID), "StormInletID"));
                // C2 stays unassigned, so an unchecked child is left out even though both sit
                // under the same connection point.
                Assert.Null(catchments.GetRowValue(catchments.ESRITable.GetRow(second.OID), "StormInletID"));
            }
        }

        /// <summary>
        /// FromMapPoint converts each map corner to device pixels through the display's current
        /// transformation, which depends on the extent set in the test. The tool then gets a press
        /// at the first corner and a move and release at the second, all with button 1, so each
        /// call is one rubber-band box.
        /// </summary>
        private static void Drag(He7ProjectFixture fixture, ITool tool, double x0, double y0, double x1, double y1)
        {
            var transformation = ((IMxApplication)fixture.Host.Application).Display.DisplayTransformation;
            transformation.FromMapPoint(GeometryUtils.CreatePointAsIs(x0, y0), out int fromX, out int fromY);
            transformation.FromMapPoint(GeometryUtils.CreatePointAsIs(x1, y1), out int toX, out int toY);
            tool.OnMouseDown(1, 0, fromX, fromY);
            tool.OnMouseMove(1, 0, toX, toY);
            tool.OnMouseUp(1, 0, toX, toY);
        }
    }
}
