/*
 * Exercises the parameter set dialog that the structure's ParameterSetManager opens, on a fresh
 * He7ProjectFixture: the order of its list, its selection, the values it stores, renaming and
 * which buttons are enabled. Each test first writes rows straight into the element tables through
 * IFogElement.ESRITable and SetRowValue. It then calls Show with a FogItemEditorFilter naming the
 * element and, where needed, an id. It finds the single open FogMultipleParameterSetsDialog and
 * reads or works its controls by their names. Most tests run inside HiddenWindow.TryCreate over
 * the fixture's application, and each dialog is ended with Close or its OK button before the
 * fixture is disposed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArcMap;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.Structure;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Parameters
{
    /// <summary>
    /// The tests share no fields; each one builds and disposes its own He7ProjectFixture, so rows
    /// added in one test are not part of another.
    /// </summary>
    public class He7ParameterSetsDialogTests
    {
        [Fact]
        public void The_model_generation_dialog_lists_the_parameter_sets_sorted_by_name()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement sets = fixture.Structure["ModelGeneratorParameters"];
                // The ids are stored out of order, C, A, B, so the ascending A, B, C expected
                // below can only come from the dialog sorting them, not from the order the rows
                // were stored in.
                foreach (string id in new[] { "C", "A", "B" })
                {
                    IRow row = sets.ESRITable.CreateRow();
                    // SetRowValue addresses the id column by its field name, and Store commits the
                    // row with that value.
                    sets.SetRowValue(row, "ModelGeneratorParametersetID", id);
                    row.Store();
                }
                // The final assertion requires this writer, handed to HiddenWindow.TryCreate, to
                // stay empty, i.e. nothing was written while the dialog was shown and closed.
                var output = new StringWriter();

                // The dialog is shown and closed only while the hidden window created over the
                // fixture's application is in scope.
                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    // What the 2D model generation command opens.
                    fixture.Structure.ParameterSetManager.Show(null, new FogItemEditorFilter { ElementName = "ModelGeneratorParameters" });
                    // Single fails the test if Show opened no dialog of this type or more than
                    // one; the using block disposes the form after Close.
                    using (Form dialog = CommonUtils.FindOpenedForms<FogMultipleParameterSetsDialog>().Single())
                    {
                        // Find with true searches nested controls as well, so lbItems is found
                        // wherever it sits in the dialog's layout; Single requires exactly one
                        // match.
                        var list = (ListBox)dialog.Controls.Find("lbItems", true).Single();
                        // GetItemText gives each item's shown text, so the check compares what the
                        // user sees rather than the bound objects, and Assert.Equal on sequences
                        // checks the order too.
                        Assert.Equal(new[] { "A", "B", "C" }, list.Items.Cast<object>().Select(list.GetItemText));
                        dialog.Close();
                    }
                }

                // Checked after the hidden window's using block ends, so the span of Show, Close
                // and the window's disposal is all covered.
                Assert.Equal("", output.ToString());
            }
        }

        [Fact]
        public void The_parameter_set_asked_for_is_the_only_one_selected_in_the_open_dialog()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement sets = fixture.Structure["ModelGeneratorParameters"];
                // These ids are stored already in order, so this test depends only on what the
                // dialog selects.
                foreach (string id in new[] { "A", "B", "C" })
                {
                    IRow row = sets.ESRITable.CreateRow();
                    sets.SetRowValue(row, "ModelGeneratorParametersetID", id);
                    row.Store();
                }

                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    // A second call with another set moves the open dialog to it.
                    fixture.Structure.ParameterSetManager.Show(null, new FogItemEditorFilter { ElementName = "ModelGeneratorParameters", Id = "B" });
                    // The second Show names C while the dialog opened for B is still open; Single
                    // below then requires that no second dialog was opened, and the selection must
                    // have moved from B to C.
                    fixture.Structure.ParameterSetManager.Show(null, new FogItemEditorFilter { ElementName = "ModelGeneratorParameters", Id = "C" });
                    using (Form dialog = CommonUtils.FindOpenedForms<FogMultipleParameterSetsDialog>().Single())
                    {
                        var list = (ListBox)dialog.Controls.Find("lbItems", true).Single();
                        // SelectedItems rather than SelectedItem, so a selection of B left next to
                        // C would fail the test and not pass unseen.
                        Assert.Equal(new[] { "C" }, list.SelectedItems.Cast<object>().Select(list.GetItemText));
                        dialog.Close();
                    }
                }
            }
        }

        [Fact]
        public void An_extran_set_with_a_hystem_set_and_parallel_calculation_off_keeps_it_off_when_shown()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // H1 is stored first because E1 refers to it through its HystemParameterSet field.
                IFogElement hystemSets = fixture.Structure["HystemParameterSets"];
                IRow hystem = hystemSets.ESRITable.CreateRow();
                hystemSets.SetRowValue(hystem, "HystemParamID", "H1");
                hystem.Store();
                IFogElement extranSets = fixture.Structure["ExtranParameterSets"];
                IRow extran = extranSets.ESRITable.CreateRow();
                extranSets.SetRowValue(extran, "ExtranParamID", "E1");
                extranSets.SetRowValue(extran, "HystemParameterSet", "H1");
                // Stored explicitly as false, so a dialog that turned the flag on while loading E1
                // would make the assertion fail.
                extranSets.SetRowValue(extran, "ParallelHystemCalculation", false);
                extran.Store();
                // Read inside the dialog's scope and asserted only after every window is closed.
                bool parallel;

                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    fixture.Structure.ParameterSetManager.Show(null, new FogItemEditorFilter { ElementName = "ExtranParameterSets", Id = "E1" });
                    using (Form dialog = CommonUtils.FindOpenedForms<FogMultipleParameterSetsDialog>().Single())
                    {
                        // The manager is cast to IHe7ParameterSetManager to reach its loaded
                        // parameter sets, keyed by element name; the flag is read from the set's
                        // dataset, i.e. what the open dialog holds, not from the table row.
                        var sets = ((FOG.Project.HystemExtran7.IHe7ParameterSetManager)fixture.Structure.ParameterSetManager).ParameterSets;
                        var set = (FOG.Project.HystemExtran7.IHe7ExtranParameterSet)sets["ExtranParameterSets"];
                        parallel = set.Dataset.Items.GetById("E1").ParallelHystemCalculation;
                        dialog.Close();
                    }
                }

                Assert.False(parallel);
            }
        }

        [Fact]
        public void A_cleared_factor_of_a_flow_pattern_counts_as_zero()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement patterns = fixture.Structure["FlowPatterns"];
                IRow pattern = patterns.ESRITable.CreateRow();
                patterns.SetRowValue(pattern, "TimePatternID", "F1");
                // Only the id is set; the test does not write any hourly factors for F1.
                pattern.Store();
                double factor;

                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    fixture.Structure.ParameterSetManager.Show(null, new FogItemEditorFilter { ElementName = "FlowPatterns", Id = "F1" });
                    using (Form dialog = CommonUtils.FindOpenedForms<FogMultipleParameterSetsDialog>().Single())
                    {
                        var grid = (DataGridView)dialog.Controls.Find("dgvHourlyVariation", true).Single();
                        // The factor column is taken as the only editable column of the grid;
                        // Single fails if there is none or more than one.
                        DataGridViewColumn factorColumn = grid.Columns.Cast<DataGridViewColumn>().Single(column => !column.ReadOnly);
                        // What the grid's own parsing stores for a cleared cell.
                        grid[factorColumn.Index, 0].Value = System.DBNull.Value;
                        var sets = ((FOG.Project.HystemExtran7.IHe7ParameterSetManager)fixture.Structure.ParameterSetManager).ParameterSets;
                        var set = (FOG.Project.HystemExtran7.IHe7DryWeatherFlowParameterSet)sets["FlowPatterns"];
                        // Read from the set's dataset right after the cell edit, so the assertion
                        // checks what the edit stored: 0.0 where the cell was cleared to DBNull.
                        factor = set.Dataset.Items.GetById("F1").HourlyVariation[0].Value;
                        dialog.Close();
                    }
                }

                Assert.Equal(0.0, factor);
            }
        }

        [Fact]
        public void A_rain_raster_added_and_renamed_in_the_dialog_before_a_save_is_stored_under_its_new_name()
        {
            using (var fixture = new He7ProjectFixture())
            {
                ((IEditor)fixture.Host.Application.FindExtensionByName("ESRI Object Editor")).StartEditing(fixture.Workspace);
                // Editing is started on the fixture's workspace just above, before the dialog adds
                // rows. The outer Answer is given the parameter set dialog's form name with a
                // handler that does nothing to it; the whole session runs inside the call passed
                // as its third argument.
                fixture.Answer("FogMultipleParameterSetsDialog", dialog => { }, () =>
                {
                    fixture.Structure.ParameterSetManager.Show(null, new FogItemEditorFilter { ElementName = "RainRaster" });
                    Form dialog = CommonUtils.FindOpenedForms<FogMultipleParameterSetsDialog>().Single();
                    // Two steps in order, btnAdd with R1 and then btnRename with R2; for each, the
                    // EnterStringValueForm prompt is answered by typing the value and setting
                    // DialogResult to OK while the button's click runs, and only then is btnOK
                    // clicked.
                    foreach (var step in new[] { new[] { "btnAdd", "R1" }, new[] { "btnRename", "R2" } })
                        fixture.Answer("EnterStringValueForm", prompt => { ((EnterStringValueForm)prompt).valueTextBox.Text = step[1]; prompt.DialogResult = DialogResult.OK; },
                            ((Button)dialog.Controls.Find(step[0], true).Single()).PerformClick);
                    ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                });

                IFogElement rasters = fixture.Structure["RainRaster"];
                // MakeSearchCursor with a null filter reads every row of the element, and the
                // using block releases the cursor after the rows are read.
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(rasters, null, true))
                    Assert.Equal(new[] { "R2" }, cursor.Rows.Select(row => rasters.GetRowValue<string>(row, "Name")).ToArray());
            }
        }

        [Fact]
        public void Picking_another_collection_in_the_groups_dialog_keeps_the_group_picked_in_the_collection_before()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Each array is an element name followed by field and value pairs; the assignments
                // put group G1 in collection M1 and G2 in M2.
                foreach (string[] values in new[] { new[] { "Groups", "GroupId", "G1" }, new[] { "Groups", "GroupId", "G2" }, new[] { "MetaGroups", "MetaGroupId", "M1" },
                    new[] { "MetaGroups", "MetaGroupId", "M2" }, new[] { "MetaGroupAssignments", "MetaGroupId", "M1", "GroupId", "G1" }, new[] { "MetaGroupAssignments", "MetaGroupId", "M2", "GroupId", "G2" } })
                {
                    IFogElement element = fixture.Structure[values[0]];
                    IRow row = element.ESRITable.CreateRow();
                    // i starts at 1 and steps by 2, so values[i] is always a field name and
                    // values[i + 1] its value.
                    for (int i = 1; i < values.Length; i += 2)
                        element.SetRowValue(row, values[i], values[i + 1]);
                    row.Store();
                }

                // ShowSelectionManager opens the groups dialog, which is then found among the open
                // forms by its type name.
                fixture.Structure.Network.Selection.ShowSelectionManager();
                using (Form dialog = CommonUtils.FindOpenedForms<Form>().Single(form => form.GetType().Name == "He7GroupsDialog"))
                {
                    Control collections = dialog.Controls.Find("ctrlMetaGroups", true).Single();
                    var collectionList = (ListBox)collections.Controls.Find("lbItems", true).Single();
                    // The collection list and the group list are both named lbItems, so each is
                    // looked up inside its own parent control, ctrlMetaGroups or ctrlGroups.
                    var groupList = (ListBox)dialog.Controls.Find("ctrlGroups", true).Single().Controls.Find("lbItems", true).Single();
                    collectionList.ClearSelected();
                    // ClearSelected first, so after setting SelectedIndex only M1 is selected.
                    collectionList.SelectedIndex = collectionList.FindStringExact("M1");
                    // The user picks the collection's group G1 in its grid, then the collection M2.
                    var grid = (DataGridView)collections.Controls.Find("dgvGoups", true).Single();
                    grid.ClearSelection();
                    // Row 0 of the collection's grid holds G1, the only group assigned to M1.
                    grid.Rows[0].Selected = true;
                    collectionList.ClearSelected();
                    collectionList.SelectedIndex = collectionList.FindStringExact("M2");
                    // After switching to M2, whose group is G2, the group list must still have G1
                    // selected, the group picked while M1 was current.
                    Assert.Equal(new[] { "G1" }, groupList.SelectedItems.Cast<object>().Select(groupList.GetItemText));
                    dialog.Close();
                }
            }
        }

        [Theory]
        [InlineData("Groundtypes", "0")]
        [InlineData("SegmentClass", "1")]
        public void An_essential_2D_class_can_be_neither_deleted_nor_renamed_while_another_can(string element, string essential)
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement classes = fixture.Structure[element];
                IRow row = classes.ESRITable.CreateRow();
                // The ID is stored as the number 7, while the loop below passes ids to the filter
                // as strings.
                classes.SetRowValue(row, "ID", 7);
                row.Store();

                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    // Each pass shows the same element with another id; the second pass's Single
                    // requires that the dialog from the first pass was reused rather than a second
                    // one opened.
                    foreach (string id in new[] { essential, "7" })
                    {
                        fixture.Structure.ParameterSetManager.Show(null, new FogItemEditorFilter { ElementName = element, Id = id });
                        Form dialog = CommonUtils.FindOpenedForms<FogMultipleParameterSetsDialog>().Single();
                        // The booleans pair with btnDelete and btnRename in that order: both
                        // disabled for the essential id, both enabled for 7.
                        Assert.Equal(new[] { id == "7", id == "7" }, new[] { "btnDelete", "btnRename" }.Select(name => dialog.Controls.Find(name, true).Single().Enabled));
                    }
                    // Closed only after both passes, since one dialog served both ids.
                    CommonUtils.FindOpenedForms<FogMultipleParameterSetsDialog>().Single().Close();
                }
            }
        }
    }
}
