/*
 * Drives the He7 assistants of a project fixture from start to finish. Each test builds network or
 * parameter data and opens an assistant, either through the native assistants factory or through
 * its registered command. It then answers the dialog the way a user would and checks the tables
 * the assistant wrote and the text gathered as output. Dialogs are handled inside fixture.Answer
 * callbacks or under HiddenWindow.TryCreate, whose writer the test reads afterwards. The
 * design-rain test skips the dialogs: it feeds a native object model straight to the import
 * manager and reads back the stored geometry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using ESRI.ArcGIS.Geometry;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using ArcMap;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using Fog.HystemExtran.Extension.Parameters;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FogHeInterfaces;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Parameters
{
    public class He7AssistantJobsTests
    {
        /// <summary>
        /// Builds one 30 m pipe between two manholes and runs the pipe-loss assistant under a
        /// hidden window. The captured text must start with the Individualkonzept dialog and hold
        /// no MessageBox, and the Pipe element must still have exactly one row.
        /// </summary>
        [Fact]
        public void The_pipe_loss_assistant_opens_on_the_exported_network_and_cancelled_leaves_the_pipes_alone()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Manholes S1 at (0, 0) and S2 at (30, 0), so the Length of 30 set below equals
                // their distance.
                IFeature pipe = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                IFogElement pipes = fixture.Structure["Pipe"];
                pipes.SetRowValue(pipe, "StructureType", (int)HePipeStructureType.Pipe);
                pipes.SetRowValue(pipe, "Length", 30.0);
                // Store commits StructureType and Length before the assistant runs.
                pipe.Store();
                var output = new StringWriter();

                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    // The parameter-set manager is cast to the provider interface to reach the
                    // native assistants factory, as the other factory tests do.
                    var provider = (IHe7NativeAssistantsFactoryProvider)fixture.Structure.ParameterSetManager;
                    provider.NativeAssistantsFactory.CreatePipeLossAssistant().Run();
                }

                // The writer's text is only read once the using block has ended.
                Assert.StartsWith("Dialog \"Individualkonzept\"", output.ToString());
                Assert.DoesNotContain("MessageBox", output.ToString());
                Assert.Equal(1, pipes.RowCount);
            }
        }

        [Fact]
        public void The_pipe_loss_assistant_opened_again_shows_the_losses_of_the_pipe_and_updates_its_one_row()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // P1 is the only pipe, so the grid's first row, Rows[0], is P1.
                fixture.AddPipe("P1", fixture.AddManhole("M1", 0, 0, 10.5), fixture.AddManhole("M2", 50, 0, 10.2));
                var provider = (IHe7NativeAssistantsFactoryProvider)fixture.Structure.ParameterSetManager;
                var shown = new List<string>();
                // The assistant runs twice. Run one shows the defaults "0 0" and enters 1.2 and 4;
                // run two shows "1.2 4" as stored by run one and enters 1.5 and 4, so the table
                // must end with factor 1.5.
                foreach (double factor in new[] { 1.2, 1.5 })
                {
                    fixture.Answer("FrmIndividualKonzeptAssistent", dialog =>
                    {
                        // The dialog holds a single DataGridView; Single throws if there is none
                        // or more than one.
                        DataGridViewRow p1 = He7ProjectFixture.Controls(dialog).OfType<DataGridView>().Single().Rows[0];
                        shown.Add(p1.Cells["HaltungVerlustExt_FaktorVoll"].Value + " " + p1.Cells["HaltungVerlustExt_EinzelrohrAnzahl"].Value);
                        // The Individualkonzept check is set together with the two values before
                        // OK is clicked.
                        p1.Cells["Individualkonzept"].Value = true;
                        p1.Cells["HaltungVerlustExt_FaktorVoll"].Value = factor;
                        p1.Cells["HaltungVerlustExt_EinzelrohrAnzahl"].Value = 4;
                        He7ProjectFixture.Controls(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    }, () => provider.NativeAssistantsFactory.CreatePipeLossAssistant().Run());
                }

                Assert.Equal(new[] { "0 0", "1.2 4" }, shown);
                IFogElement losses = fixture.Structure["PipeLosses"];
                // Still one row after two OK clicks: the second run updated P1's loss row in place
                // rather than adding another.
                Assert.Equal(1, losses.RowCount);
                // Search with a null filter returns every row, so the first row is the only one.
                IRow row = losses.ESRITable.Search(null, false).NextRow();
                Assert.Equal("P1", losses.GetRowValue(row, "Name"));
                Assert.Equal(1.5, losses.GetRowValue(row, "FactorFull"));
                Assert.Equal(4, losses.GetRowValue(row, "NumberSinglePipe"));
            }
        }

        [Fact]
        public void The_point_source_assistant_opens_on_the_exported_point_sources_with_their_house_number()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement sources = fixture.Structure["PointSource"];
                // The point source is created straight in its feature class at (10, 20), with its
                // ID field and house number set, and stored before the assistant runs.
                IFeature source = sources.ESRIFeatureClass.CreateFeature();
                source.Shape = FOG.Common.GeometryUtils.CreatePointAsIs(10, 20);
                sources.SetRowValue(source, sources.Fields.IDFieldName, "P1");
                sources.SetRowValue(source, "SewageType", (short)1);
                sources.SetRowValue(source, "Source", (short)2);
                sources.SetRowValue(source, "House Number", "12a");
                source.Store();
                var output = new StringWriter();

                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    var provider = (IHe7NativeAssistantsFactoryProvider)fixture.Structure.ParameterSetManager;
                    provider.NativeAssistantsFactory.CreatePointSourceCreationAssistant().Run();
                }

                // Success means the Einzeleinleiter dialog comes first and no message box appears
                // in the captured text.
                Assert.StartsWith("Dialog \"Einzeleinleiter\"", output.ToString());
                Assert.DoesNotContain("MessageBox", output.ToString());
            }
        }

        [Fact]
        public void A_named_new_row_typed_in_an_assistant_table_writes_that_row_and_the_empty_new_row_entered_and_left_writes_nothing()
        {
            // Each assistant's command, its dialog, the table it writes, and one value: the property typed, the field read back.
            var assistants = new[]
            {
                Tuple.Create(typeof(He7EvaporationAssistantCommand), "FrmVerdunstungsAssistent", "Evaporation", "Verdunstungshoehe", "EvaporationHeight"),
                Tuple.Create(typeof(He7SoilClassAssistantCommand), "FrmBodenklassenAssistent", "SoilTypes", "InfiltrationsrateAnfang", "InfiltrationRateStart"),
                Tuple.Create(typeof(He7CreatePointSourcesAssistantCommand), "FrmEinleiterAssistent", "PointSource", "Einwohner", "Persons"),
                Tuple.Create(typeof(He7FlowPatternAssitantCommand), "FrmZeitmusterAssistent", "FlowPatterns", "Kommentar", "Remark"),
                Tuple.Create(typeof(He7RunoffParameterAssitantCommand), "FrmAbflussParameterAssistent", "RunoffParameters", "Muldenverlust", "DepressionLosses"),
                Tuple.Create(typeof(HeRiskClassAssistantCommand), "FrmRisikoklassenAssistent", "Risikoklasse", "UeberstauHaeufigkeit", "Zulaessige_Ueberstauhaeufigkeit"),
            };
            using (var fixture = new He7ProjectFixture())
            {
                ((IHe7InputSettings)fixture.Project.SettingsManager.InputSettings).ShowExtensions = true;
                ((IEditor)fixture.Host.Application.FindExtensionByName("ESRI Object Editor")).StartEditing(fixture.Workspace);
                foreach (var assistant in assistants)
                {
                    // The command type's full name is looked up in the registrar for its CLSID
                    // text, and that text finds the command item on the host's command bars.
                    var item = (HostCommandItem)fixture.Host.Application.HostCommandBars.Find(fixture.Host.Registrar.Find(assistant.Item1.FullName).ClsidText);
                    ESRI.ArcGIS.SystemUI.ICommand command = item.EnsureCommand();
                    // The type name is the failure message, so a disabled command names its
                    // assistant.
                    Assert.True(command.Enabled, assistant.Item1.Name);
                    // The command is clicked by invoking the non-public OnClicked of
                    // FogBaseMxCommandItem through reflection; the callback gets the dialog with
                    // the tuple's form name.
                    fixture.Answer(assistant.Item2, dialog =>
                    {
                        try
                        {
                            DataGridView grid = He7ProjectFixture.Controls(dialog).OfType<DataGridView>().Single();
                            // Columns are found by DataPropertyName rather than by position, so
                            // one routine serves all six tables.
                            int name = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Name").Index;
                            TypeInto(grid, grid.Rows[grid.NewRowIndex].Cells[name], "N1");
                            // After typing, NewRowIndex points to a fresh empty row, so the typed
                            // row is found again by its N1 value.
                            DataGridViewRow typed = grid.Rows.Cast<DataGridViewRow>().Single(r => "N1".Equals(r.Cells[name].Value));
                            TypeInto(grid, typed.Cells[grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == assistant.Item4).Index], "2.5");
                            // The empty new row, entered and left.
                            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[name];
                            // Leaving the empty new row without typing in it must not create a
                            // row; the check below expects N1 alone.
                            grid.CurrentCell = typed.Cells[name];
                            He7ProjectFixture.Controls(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                        }
                        finally
                        {
                            // If an assertion above throws before OK, the dialog is closed here so
                            // the command's call can return and the failure is reported.
                            if (dialog.DialogResult != DialogResult.OK) dialog.Close();
                        }
                    }, () => typeof(Fog.Extension.Impl.FogBaseMxCommandItem).GetMethod("OnClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(command, null));

                    IFogElement element = fixture.Structure[assistant.Item3];
                    var rows = new List<string>();
                    ICursor cursor = element.ESRITable.Search(null, false);
                    for (IRow row = cursor.NextRow(); row != null; row = cursor.NextRow())
                    {
                        // Each row is read as "ID value", with the value converted in the
                        // invariant culture, so 2.5 prints with a dot.
                        rows.Add(element.GetRowValue(row, element.Fields.IDFieldName) + " " + Convert.ToString(element.GetRowValue(row, assistant.Item5), CultureInfo.InvariantCulture));
                    }
                    // Exactly one row, N1 with 2.5; a second row would mean the empty new row was
                    // written.
                    Assert.Equal(new[] { "N1 2.5" }, rows);
                }
                // No fixture output across all six assistants, so none of them showed a message.
                Assert.Equal(string.Empty, fixture.Output.ToString());
            }
        }

        [Fact]
        public void A_value_typed_into_the_new_row_of_an_assistant_table_with_no_name_gives_the_name_message_on_OK_keeps_the_dialog_open_and_writes_nothing()
        {
            using (var fixture = new He7ProjectFixture())
            {
                var provider = (IHe7NativeAssistantsFactoryProvider)fixture.Structure.ParameterSetManager;
                // Set after the click to whether the dialog is still visible.
                bool open = false;
                fixture.Answer("FrmVerdunstungsAssistent", dialog =>
                {
                    DataGridView grid = He7ProjectFixture.Controls(dialog).OfType<DataGridView>().Single();
                    // Only the Verdunstungshoehe cell of the new row is typed; its Name cell stays
                    // empty.
                    TypeInto(grid, grid.Rows[grid.NewRowIndex].Cells[grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Verdunstungshoehe").Index], "2.5");
                    He7ProjectFixture.Controls(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    // BeginInvoke queues this on the dialog's message loop, so it runs after the
                    // handler returns. It records whether the dialog stayed visible, then closes
                    // it so Run can return.
                    dialog.BeginInvoke((MethodInvoker)(() => { open = dialog.Visible; dialog.Close(); }));
                }, () => provider.NativeAssistantsFactory.CreateEvaporationAssistant().Run());

                // The dialog stayed open after OK, the name message was written, and the
                // Evaporation table got no row.
                Assert.True(open);
                Assert.Contains("Der Name darf nicht leer sein.", fixture.Output.ToString());
                Assert.Equal(0, fixture.Structure["Evaporation"].RowCount);
            }
        }

        /// <summary>Types the text into the cell as a user does: the cell made current, edited, committed.</summary>
        private static void TypeInto(DataGridView grid, DataGridViewCell cell, string text)
        {
            grid.CurrentCell = cell;
            // BeginEdit acts on CurrentCell, hence the assignment first; with true it selects the
            // cell's text, so setting EditingControl.Text replaces it, and EndEdit commits it to
            // the cell value.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void The_storm_event_library_adds_the_chosen_event_as_rain_raster_and_hystem_and_extran_parameter_sets()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 100, 200, 10.5);
                var output = new StringWriter();

                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    var provider = (IHe7NativeAssistantsFactoryProvider)fixture.Structure.ParameterSetManager;
                    provider.NativeAssistantsFactory.CreateStormEventLibraryAssistant().Run();
                    // The library stays open beside the map until an event is chosen.
                    Form library = System.Windows.Forms.Application.OpenForms.OfType<Evdania.HE_Editor.Core.Ereignisbibliothek>().Single();
                    // Choosing Event1 and clicking the form's single button adds that event.
                    library.Controls.OfType<ComboBox>().Single().Text = "Event1";
                    library.Controls.OfType<Button>().Single().PerformClick();
                }

                Assert.DoesNotContain("MessageBox", output.ToString());
                foreach (string element in new[] { "RainRaster", "HystemParameterSets", "ExtranParameterSets" })
                {
                    // Each of the three elements must hold exactly one row after one chosen event.
                    Assert.Equal(1, fixture.Structure[element].RowCount);
                }
            }
        }

        [Fact]
        public void A_new_rain_series_of_the_design_rain_assistant_is_imported_with_its_rain_values_as_points()
        {
            using (var fixture = new He7ProjectFixture())
            {
                var model = new He7NativeObjectModel();
                // The native model is a new DesignRain.idbf in the project folder, with series DR1
                // at a 5-minute interval: 1.5 at 00:00 and 6.5 at 00:05.
                model.New(Path.Combine(fixture.ProjectFolder, "DesignRain.idbf"));
                var series = model.CreateEntity<RegenreiheDO>("DR1");
                series.Intervallbreite = 5;
                series.Niederschlag.Add(new EvdaniaKeyValuePair<DateTime, double?>(new DateTime(2020, 1, 1, 0, 0, 0), 1.5));
                series.Niederschlag.Add(new EvdaniaKeyValuePair<DateTime, double?>(new DateTime(2020, 1, 1, 0, 5, 0), 6.5));
                // NewElements mode with the rain-series section imports DR1 as a new element.
                var options = new ImportFromHe7NativeOptions { ImportMode = He7NativeImportExportMode.NewElements };
                options.AddRainSerieSection();

                // The import runs inside a workspace editing operation, started before it and
                // stopped after it.
                var edit = FOG.Common.FogWorkspaceEditingOperation.Create(fixture.Structure.Workspace);
                edit.StartEditing();
                new ImportFromHe7NativeManager(fixture.Project).ImportFromHeNativeModel(model, options);
                edit.StopEditing("Design rain");

                IFogElement rainSeries = fixture.Structure["Rainseries"];
                IFeature stored = Assert.Single(fixture.Features("Rainseries"));
                Assert.Equal("DR1", rainSeries.GetRowValue(stored, "Name"));
                // Rain values are stored as the Y of the shape's points: point 0 has Y 1.5 and
                // point 1 has Y 6.5.
                Assert.Equal(new[] { 1.5, 6.5 }, Enumerable.Range(0, 2).Select(i => ((IPointCollection)stored.Shape).get_Point(i).Y));
            }
        }
    }
}
