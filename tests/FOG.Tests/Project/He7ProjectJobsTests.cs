/*
 * Tests of HystemExtran 7 project jobs, each run on its own He7ProjectFixture that is disposed at
 * the end. A test adds manholes, pipes, areas or point sources through the fixture and runs one
 * job: an edit session, a demo-licence check, group editing, stored settings, creating missing
 * manholes, snapping or duplicating manholes. It then reads the stored rows or the fixture's
 * output back. The shared helpers press a registered command, build a selected three-manhole path
 * and enumerate every feature of an element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ArcMap;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.Network;
using FOG.Project.Network.MissingManholes;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Project
{
    public class He7ProjectJobsTests
    {
        [Fact]
        public void An_edit_session_starts_on_a_project_of_this_version()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The editor is reached as an application extension by its display name and cast
                // to IEditor so that its edit state can be read afterwards.
                var editor = (IEditor)fixture.Host.Application.FindExtensionByName("ESRI Object Editor");

                // No dialog is answered: a warning would be written to the output and closed.
                fixture.Answer("", null, () => editor.StartEditing(fixture.Workspace));

                Assert.Equal(esriEditState.esriStateEditing, editor.EditState);
                Assert.Equal(string.Empty, fixture.Output.ToString());
            }
        }

        [Fact]
        public void A_project_beyond_the_demo_limits_is_forbidden_in_demo_mode()
        {
            using (var fixture = new He7ProjectFixture())
            {
                var license = (IFogProjectLicense)fixture.Project;
                // The loop adds 100 manholes, S0 to S99 at x 0 to 99. The count sits exactly on
                // the demo limit, so the usage is still Full.
                for (int i = 0; i < 100; i++)
                {
                    fixture.AddManhole("S" + i, i, 0, 10);
                }
                Assert.Equal(DemoModeUsage.Full, license.GetDemoModeUsage());

                // A 101st manhole crosses the limit, and the usage becomes Forbidden.
                fixture.AddManhole("S100", 100, 0, 10);

                Assert.Equal(DemoModeUsage.Forbidden, license.GetDemoModeUsage());
            }
        }

        [Fact]
        public void Under_a_demo_licence_a_project_beyond_the_limits_can_be_selected_in_but_not_moved_in()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The loop runs with <= 100, so it adds 101 manholes: one more than the Full case
                // of the previous test, which puts the project in Forbidden usage.
                for (int i = 0; i <= 100; i++)
                {
                    fixture.AddManhole("S" + i, i, 0, 10);
                }
                // The licence the extension holds while none is loaded: every project type in demo mode.
                FieldInfo licence = typeof(Fog.Extension.BelnoTra).GetField("m_license", BindingFlags.NonPublic | BindingFlags.Instance);
                // The loaded licence is kept so that the finally block can put it back, even when
                // an assertion fails.
                object loaded = licence.GetValue(fixture.Extension);
                // The nested type is not public, so CreateInstance is passed true to allow its
                // non-public constructor.
                licence.SetValue(fixture.Extension, Activator.CreateInstance(typeof(Fog.Extension.BelnoTra).GetNestedType("LicenseRejectProxy", BindingFlags.NonPublic), true));
                try
                {
                    // Selecting is still allowed, so the rectangle selection tool must write
                    // nothing to the output.
                    fixture.Answer("", null, () => Click(fixture, typeof(Fog.HystemExtran.Extension.Selection.RectSelectionTool)));
                    Assert.Equal(string.Empty, fixture.Output.ToString());

                    // Moving features is refused, and the refusal shows up as the demo message in
                    // the output.
                    fixture.Answer("", null, () => Click(fixture, typeof(Fog.HystemExtran.Extension.Network.Design.MoveFeaturesTool)));
                    Assert.Contains("This function is not available for the project in the demo version.", fixture.Output.ToString());
                }
                finally
                {
                    licence.SetValue(fixture.Extension, loaded);
                }
            }
        }

        /// <summary>
        /// Click resolves the tool type's full name through the registrar to its CLSID text and
        /// finds that item on the host's command bars. It then asks the item for its command and
        /// calls OnClick, as a user's click would.
        /// </summary>
        private static void Click(He7ProjectFixture fixture, System.Type tool) =>
            ((HostCommandItem)fixture.Host.Application.HostCommandBars.Find(fixture.Host.Registrar.Find(tool.FullName).ClsidText)).EnsureCommand().OnClick();

        [Fact]
        public void The_group_editing_dialog_writes_a_value_typed_in_its_field_on_OK()
        {
            using (var fixture = new He7ProjectFixture())
            using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
            {
                // Both manholes are selected, so the dialog edits a group of two.
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                fixture.Select("Manhole", s1);
                fixture.Select("Manhole", s2);
                ((IWorkspaceEdit)fixture.Workspace).StartEditing(false);
                // Edits are written inside the workspace edit operation started just above.
                using (var dialog = new FOG.Project.HystemExtran7.Objects.GroupEditing.He7FogGroupEditingDialog(fixture.Project, true))
                {
                    dialog.Show();
                    var bottomLevel = (System.Windows.Forms.TextBox)dialog.Controls.Find("nmBottomLevel", true).Single();
                    // The field takes the focus before its text changes, so that OK is pressed
                    // while the edit is still in the text box.
                    bottomLevel.Focus();
                    bottomLevel.Text = "8.8";

                    // OK by the Enter key: the field keeps the focus.
                    ((System.Windows.Forms.Button)dialog.Controls.Find("bttOK", true).Single()).PerformClick();
                }

                IFogElement manholes = fixture.Structure["Manhole"];
                foreach (IFeature manhole in new[] { s1, s2 })
                {
                    // Each of the two selected manholes must hold the value typed once, 8.8.
                    Assert.Equal(8.8, manholes.GetRowValue(manholes.ESRITable.GetRow(manhole.OID), "BottomLevel"));
                }
            }
        }

        [Fact]
        public void Group_editing_saves_the_changed_values_of_the_loaded_manholes()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature manhole = fixture.AddManhole("S1", 0, 0, 10.5);
                fixture.AddManhole("S2", 30, 0, 10.2);
                IFogElement manholes = fixture.Structure["Manhole"];
                // The ESRI index of BottomLevel is also the index into an edited object's Values
                // array.
                int bottomLevel = manholes.Fields.FindESRIIndex("BottomLevel");

                IFogGroupEditingContext session = fixture.Structure.StartGroupEditing();
                IFogElementGroupEditing group = session.GetObjectGroup("Manhole");
                // Load(false, null) loads both manholes of the class, and the Count check below
                // relies on that.
                group.Load(false, null);
                IFogGroupEditedObject edited = group.Objects.Single(o => o.OID == manhole.OID);
                // Only S1 is changed. Save must write this value back to the table.
                edited.Values[bottomLevel] = 9.75;
                session.Save();

                Assert.Equal(9.75, manholes.GetRowValue(manholes.ESRITable.GetRow(manhole.OID), "BottomLevel"));
                // Both loaded objects remain in the group after the save, not only the changed
                // one.
                Assert.Equal(2, group.Objects.Count());
            }
        }

        [Fact]
        public void Group_editing_saves_the_independent_assignment_of_a_virtual_area_without_a_virtual_location()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature area = fixture.AddArea("VirtualArea", "V1", 0, 0, 10, 10);
                IFogElement virtualAreas = fixture.Structure["VirtualArea"];

                IFogGroupEditingContext session = fixture.Structure.StartGroupEditing();
                IFogElementGroupEditing group = session.GetObjectGroup("VirtualArea");
                group.Load(false, null);
                // The field is set as a short, the type in which it is stored.
                group.Objects.Single(o => o.OID == area.OID).SetValue("IndependentAssignment", (short)1);
                session.Save();

                // The expected value is a short because the row value comes back boxed, and a
                // boxed int 1 would not equal a boxed short.
                Assert.Equal((short)1, virtualAreas.GetRowValue(virtualAreas.ESRITable.GetRow(area.OID), "IndependentAssignment"));
            }
        }

        [Fact]
        public void Group_editing_the_inflow_of_a_direct_point_source_adds_its_infiltration_to_the_stored_inflow()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement sources = fixture.Structure["PointSource"];
                IFeature source = fixture.AddPoint("PointSource", "P1", 10, 20);
                // Source type 2, infiltration 10 and factor 1 are set on the feature. Store then
                // writes them before the group loads the row.
                sources.SetRowValue(source, "Source", (short)2);
                sources.SetRowValue(source, "InfiltrationWater", 10.0);
                sources.SetRowValue(source, "Factor", 1.0);
                source.Store();

                IFogGroupEditingContext session = fixture.Structure.StartGroupEditing();
                IFogElementGroupEditing group = session.GetObjectGroup("PointSource");
                group.Load(false, null);
                group.Objects.Single(o => o.OID == source.OID).SetValue("InflowDirect", 2.0);
                session.Save();

                // Typing 2.0 must store an Inflow of 2.2, 0.2 above the typed value, compared to
                // six decimal places.
                Assert.Equal(2.2, (double)sources.GetRowValue(sources.ESRITable.GetRow(source.OID), "Inflow"), 6);
            }
        }

        [Fact]
        public void Project_settings_stored_in_the_project_folder_are_loaded_back()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The cast to IHe7SettingsManager gives access to ModelComparisonSettings.
                var settings = (IHe7SettingsManager)fixture.Project.SettingsManager;
                settings.ModelComparisonSettings.ComparisonDatabasePath = "Vergleich.gdb";
                settings.Store();
                // The path is cleared in memory after Store, so the assert can only pass if Load
                // reads it back from the stored settings.
                settings.ModelComparisonSettings.ComparisonDatabasePath = null;

                settings.Load();

                Assert.Equal("Vergleich.gdb", settings.ModelComparisonSettings.ComparisonDatabasePath);
            }
        }

        /// <summary>
        /// With TryDeriveNewManholeNameFromReferenceInPipe set, the new manhole takes the pipe's
        /// reference S2. Without it, the manhole only needs an id other than S2.
        /// </summary>
        [Theory]
        [InlineData(true, "S2")]
        [InlineData(false, null)]
        public void Missing_manholes_are_created_at_the_open_pipe_ends_and_the_pipes_refer_to_them(bool nameFromPipe, string expectedName)
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature upper = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature lost = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature pipe = fixture.AddPipe("H1", upper, lost);
                // Deleting S2 leaves H1 with an open end at x 30 whose ToManholeID still names S2.
                lost.Delete();
                // The test constructor gets the project and the network's manhole constructor. The
                // cast to FogNetwork is needed to reach ManholeConstructor.
                var constructor = new FogMissingManholesConstructorForTest
                {
                    CurrentProject = fixture.Project,
                    ManholeConstructor = ((FogNetwork)fixture.Structure.Network).ManholeConstructor,
                    Parameters = new CreateMissingManholeParameters { TryDeriveNewManholeNameFromReferenceInPipe = nameFromPipe },
                };

                constructor.CreateMissingManholes();

                IFogElement manholes = fixture.Structure["Manhole"];
                IFogElement pipes = fixture.Structure["Pipe"];
                // Assert.Single fails unless exactly one manhole other than S1 exists, so the job
                // created exactly one.
                IFeature newManhole = Assert.Single(Features(manholes), f => f.OID != upper.OID);
                string newId = (string)manholes.GetRowValue(newManhole, "ManholeID");
                // The pipe must now refer to the new manhole by its id.
                Assert.Equal(newId, pipes.GetRowValue(pipes.ESRITable.GetRow(pipe.OID), "ToManholeID"));
                // The new manhole sits on the open pipe end at x 30.
                Assert.Equal(30, ((IPoint)newManhole.Shape).X, 6);
                if (expectedName != null)
                {
                    Assert.Equal(expectedName, newId);
                }
                else
                {
                    // Without the pipe's reference the manhole gets a new id of its own.
                    Assert.NotEqual("S2", newId);
                }
            }
        }

        [Fact]
        public void Without_open_pipe_ends_creating_missing_manholes_reports_that_none_are_missing()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Both ends of H1 have their manholes, so there is no open end to fill.
                fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                var constructor = new FogMissingManholesConstructorForTest
                {
                    CurrentProject = fixture.Project,
                    ManholeConstructor = ((FogNetwork)fixture.Structure.Network).ManholeConstructor,
                    Parameters = new CreateMissingManholeParameters(),
                };

                // Finding nothing to create is reported by throwing NotApplicableDataException.
                Assert.Throws<FOG.Project.NotApplicableDataException>(() => constructor.CreateMissingManholes());
                // The refusal adds no manhole, so only S1 and S2 remain.
                Assert.Equal(2, fixture.Structure["Manhole"].RowCount);
            }
        }

        [Fact]
        public void Logical_snapping_moves_the_pipe_ends_onto_the_manholes_they_refer_to()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The pipe refers to S1 at (0, 0) and S2 at (30, 0), but it is redrawn from (0.5,
                // 0.4) to (29, -1), away from both.
                IFeature pipe = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                var drawn = new PolylineClass();
                drawn.AddPoint(GeometryUtils.CreatePointAsIs(0.5, 0.4));
                drawn.AddPoint(GeometryUtils.CreatePointAsIs(29, -1));
                pipe.Shape = drawn;
                pipe.Store();

                // Logical snapping follows the pipe's manhole references rather than nearness. The
                // last argument here is 0.
                new PipeToManholesSnapper { Structure = fixture.Structure }
                    .SnapForTesting(PipeSnappingMode.StraightLine, PipeSnappingType.Logical, 0);

                var snapped = (IPolyline)fixture.Structure["Pipe"].ESRIFeatureClass.GetFeature(pipe.OID).Shape;
                // Both ends must lie on the referenced manholes: (0, 0) and (30, 0).
                Assert.Equal(0, snapped.FromPoint.X, 6);
                Assert.Equal(0, snapped.FromPoint.Y, 6);
                Assert.Equal(30, snapped.ToPoint.X, 6);
                Assert.Equal(0, snapped.ToPoint.Y, 6);
            }
        }

        [Fact]
        public void Copying_manholes_duplicates_the_inner_manhole_of_the_selected_path_and_rewires_its_pipes()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature upperPipe, lowerPipe;
                // The path is S1-H1-S2-H2-S3 with everything selected. Only S2 is inside the path,
                // so only S2 is copied.
                IFeature middle = AddSelectedPath(fixture, out upperPipe, out lowerPipe);

                var output = new StringWriter();
                // The output writer is read afterwards to prove that the job wrote no message.
                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    IFogNetwork network = fixture.Structure.Network;
                    // The selection is turned into a network path first, and DuplicateManholes
                    // works on that path.
                    network.DuplicateManholes(network.CollectSelectionToNetworkPath(null, false));
                }

                Assert.Equal(string.Empty, output.ToString());
                IFogElement pipes = fixture.Structure["Pipe"];
                // Three manholes plus one copy gives 4.
                Assert.Equal(4, fixture.Structure["Manhole"].RowCount);
                // The copy is named Dup_S2. H1 now ends at it and H2 now starts at it.
                Assert.Equal("Dup_S2", pipes.GetRowValue(pipes.ESRITable.GetRow(upperPipe.OID), "ToManholeID"));
                Assert.Equal("Dup_S2", pipes.GetRowValue(pipes.ESRITable.GetRow(lowerPipe.OID), "FromManholeID"));
                IPoint moved = ((IPolyline)fixture.Structure["Pipe"].ESRIFeatureClass.GetFeature(upperPipe.OID).Shape).ToPoint;
                // H1's end no longer lies on S2's point, so the copy was placed elsewhere and the
                // pipe was redrawn to it.
                Assert.False(moved.X == ((IPoint)middle.Shape).X && moved.Y == ((IPoint)middle.Shape).Y);
            }
        }

        [Fact]
        public void A_copied_manhole_whose_copy_name_is_taken_gets_another_free_name()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // A manhole named Dup_S2 at (100, 100) already takes the copy's usual name.
                fixture.AddManhole("Dup_S2", 100, 100, 8);
                IFeature upperPipe, lowerPipe;
                AddSelectedPath(fixture, out upperPipe, out lowerPipe);

                IFogNetwork network = fixture.Structure.Network;
                network.DuplicateManholes(network.CollectSelectionToNetworkPath(null, false));

                IFogElement pipes = fixture.Structure["Pipe"];
                var copyName = (string)pipes.GetRowValue(pipes.ESRITable.GetRow(lowerPipe.OID), "FromManholeID");
                // The copy's name still begins with Dup_S2 but differs from the name that is
                // taken.
                Assert.StartsWith("Dup_S2", copyName);
                Assert.NotEqual("Dup_S2", copyName);
                // The pre-existing Dup_S2, three path manholes and one copy give 5.
                Assert.Equal(5, fixture.Structure["Manhole"].RowCount);
            }
        }

        /// <summary>
        /// S1 - H1 - S2 - H2 - S3, all selected; returns S2.
        /// </summary>
        private static IFeature AddSelectedPath(He7ProjectFixture fixture, out IFeature upperPipe, out IFeature lowerPipe)
        {
            // The manholes lie 30 apart on the x axis with falling levels 10.5, 10.2 and 9.9. The
            // pipes run downhill from S1 to S3.
            IFeature first = fixture.AddManhole("S1", 0, 0, 10.5);
            IFeature middle = fixture.AddManhole("S2", 30, 0, 10.2);
            IFeature last = fixture.AddManhole("S3", 60, 0, 9.9);
            upperPipe = fixture.AddPipe("H1", first, middle);
            lowerPipe = fixture.AddPipe("H2", middle, last);
            foreach (IFeature manhole in new[] { first, middle, last })
            {
                fixture.Select("Manhole", manhole);
            }
            // The pipes are selected as well as the manholes, so that the selection forms a
            // connected path.
            fixture.Select("Pipe", upperPipe);
            fixture.Select("Pipe", lowerPipe);
            return middle;
        }

        [Fact]
        public void Spatial_snapping_gives_pipes_without_references_the_manholes_near_their_ends()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature pipe = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                IFogElement pipes = fixture.Structure["Pipe"];
                // Both manhole references are cleared, so spatial snapping has to find the
                // manholes by position.
                pipes.SetRowValue(pipe, "FromManholeID", null);
                pipes.SetRowValue(pipe, "ToManholeID", null);
                var drawn = new PolylineClass();
                // The ends lie 0.3 from S1 and 0.2 from S2.
                drawn.AddPoint(GeometryUtils.CreatePointAsIs(0.3, 0));
                drawn.AddPoint(GeometryUtils.CreatePointAsIs(30, 0.2));
                pipe.Shape = drawn;
                pipe.Store();

                // Spatial snapping is given 1 as its last argument, larger than both end
                // distances.
                new PipeToManholesSnapper { Structure = fixture.Structure }
                    .SnapForTesting(PipeSnappingMode.StraightLine, PipeSnappingType.Spatial, 1);

                IFeature snapped = pipes.ESRIFeatureClass.GetFeature(pipe.OID);
                // The references are filled from the nearby manholes, and the start point is moved
                // onto S1.
                Assert.Equal("S1", pipes.GetRowValue(snapped, "FromManholeID"));
                Assert.Equal("S2", pipes.GetRowValue(snapped, "ToManholeID"));
                Assert.Equal(0, ((IPolyline)snapped.Shape).FromPoint.X, 6);
            }
        }

        [Fact]
        public void Creating_missing_manholes_for_the_selected_pipes_leaves_the_other_open_ends()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature left = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature right = fixture.AddManhole("S3", 100, 0, 10.5);
                IFeature lostLeft = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature lostRight = fixture.AddManhole("S4", 130, 0, 10.2);
                // H1 loses S2 and H2 loses S4, but only H1 is selected.
                IFeature selectedPipe = fixture.AddPipe("H1", left, lostLeft);
                fixture.AddPipe("H2", right, lostRight);
                lostLeft.Delete();
                lostRight.Delete();
                fixture.Select("Pipe", selectedPipe);
                var constructor = new FogMissingManholesConstructorForTest
                {
                    CurrentProject = fixture.Project,
                    ManholeConstructor = ((FogNetwork)fixture.Structure.Network).ManholeConstructor,
                    Parameters = new CreateMissingManholeParameters { UseSelectedPipes = true, PipeSelectionExists = true },
                };

                constructor.CreateMissingManholes();

                // S1 and S3 plus one manhole for H1 give 3. H2's open end at x 130 gets none.
                Assert.Equal(3, fixture.Structure["Manhole"].RowCount);
            }
        }

        [Fact]
        public void Logical_snapping_keeps_a_pipe_end_that_lies_within_five_millimetres_of_its_manhole()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature pipe = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                var drawn = new PolylineClass();
                // The start lies 0.003 from S1, within five millimetres. The end lies 30.01, 0.01
                // beyond S2, which is outside that band.
                drawn.AddPoint(GeometryUtils.CreatePointAsIs(0.003, 0));
                drawn.AddPoint(GeometryUtils.CreatePointAsIs(30.01, 0));
                pipe.Shape = drawn;
                pipe.Store();

                new PipeToManholesSnapper { Structure = fixture.Structure }
                    .SnapForTesting(PipeSnappingMode.StraightLine, PipeSnappingType.Logical, 0);

                var snapped = (IPolyline)fixture.Structure["Pipe"].ESRIFeatureClass.GetFeature(pipe.OID).Shape;
                // The start within five millimetres is kept where it was drawn, while the end
                // further off is moved onto S2.
                Assert.Equal(0.003, snapped.FromPoint.X, 6);
                Assert.Equal(30, snapped.ToPoint.X, 6);
            }
        }

        /// <summary>
        /// Features lazily yields every feature of the element through an unfiltered cursor. It
        /// stops when NextFeature returns null.
        /// </summary>
        private static IEnumerable<IFeature> Features(IFogElement element)
        {
            // The false argument asks for a non-recycling cursor, so each yielded feature stays a
            // separate object after the loop moves on.
            IFeatureCursor cursor = element.ESRIFeatureClass.Search(null, false);
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
            {
                yield return feature;
            }
        }
    }
}
