/*
 * Checks how the HystemExtran 7 result manager brings result databases into a project and handles
 * them afterwards. WriteResultDatabase writes a small result database as DataSet XML with its
 * schema: one PROGINFO row naming the program and one MAXDATENKNOTEN row with the peak water level
 * of S1. Some tests read the file back, add tables and write it again. Most imports run inside
 * HiddenWindow.TryCreate with a StringWriter, which collects text shown to the user, and an empty
 * writer afterwards means no message appeared. Entries of the manager live in the project's
 * ResultsManager table, which AddResultRow fills directly to set up restore and list-update cases.
 * Other tests cover closing and reopening the project, delete, exclude, repeated import, the
 * dialogs and the result layers.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArcMap;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7;
using FOG.Project.Results;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    /// <summary>
    /// Every test gets its manager from fixture.Structure.Simulation.ResultManager, so the entries
    /// and loaded results belong to that fixture's project.
    /// </summary>
    public class He7ResultManagerTests
    {
        [Fact]
        public void Importing_a_result_database_loads_its_manhole_results_into_the_result_table()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 0, 0, 10.5);
                // File Regen.idbr gives the result the name Regen, as asserted below, and its
                // program entry EXTRAN is one the manager accepts.
                string database = WriteResultDatabase(fixture.ProjectFolder, "Regen.idbr", "EXTRAN", 11.25);
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;

                var output = new StringWriter();
                IResultsImportOperationSummary summary;
                // The import runs inside the hidden window so any message it shows is written to
                // output, which must stay empty.
                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    // LoadResultsImmediately also loads the values into the result tables, which
                    // the checks below need.
                    summary = manager.ImportResult(database, new ResultImportOptions { LoadResultsImmediately = true });
                }

                Assert.Equal(string.Empty, output.ToString());
                Assert.True(summary.IsSuccessful);
                var current = (IHe7ResultName)manager.Current;
                Assert.Equal(database, current.ResultFile);
                Assert.Equal("Regen", current.Name);
                Assert.True(current.IsLoaded);
                // One ResultsManhole row for the one manhole S1 that is in both the project and
                // the database.
                IFogElement results = fixture.Structure["ResultsManhole"];
                Assert.Equal(1, results.RowCount);
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(results.ESRITable, null, true))
                {
                    Assert.True(cursor.GetNext());
                    Assert.Equal("S1", results.GetRowValue(cursor.CurrentRow, "ManholeID"));
                    // 11.25 is the wasserstand value written for S1, now read back as
                    // MaxWaterLevel.
                    Assert.Equal(11.25, Convert.ToDouble(results.GetRowValue(cursor.CurrentRow, "MaxWaterLevel")), 3);
                }
            }
        }

        [Fact]
        public void Importing_a_long_term_series_database_loads_the_long_term_values_of_its_manholes()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 0, 0, 10.5);
                // LZ-HE-SERIE as program marks this file as a long-term series result.
                string database = WriteResultDatabase(fixture.ProjectFolder, "Serie.idbr", "LZ-HE-SERIE", 11.25);
                var data = new DataSet();
                // ReadSchema restores the typed tables of the written file, so the added table
                // sits beside them when the set is written again.
                data.ReadXml(database, XmlReadMode.ReadSchema);
                DataTable longTerm = data.Tables.Add("LANGZEITDATENKNOTEN");
                longTerm.Columns.Add("bezeichnung", typeof(string));
                longTerm.Columns.Add("einstauHaeufigkeit", typeof(double));
                // Flooding frequency 0.5 for S1 is expected as LzFillingFrequency in the manhole
                // results.
                longTerm.Rows.Add("S1", 0.5);
                data.WriteXml(database, XmlWriteMode.WriteSchema);
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;

                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    manager.ImportResult(database, new ResultImportOptions { LoadResultsImmediately = true });
                }

                IFogElement results = fixture.Structure["ResultsManhole"];
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(results.ESRITable, null, true))
                {
                    Assert.True(cursor.GetNext());
                    Assert.Equal(0.5, Convert.ToDouble(results.GetRowValue(cursor.CurrentRow, "LzFillingFrequency")), 3);
                }
            }
        }

        [Fact]
        public void Importing_a_result_database_writes_the_water_levels_of_a_pipe_at_its_own_ends()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Pipe H1 runs from S1 at (0,0) to S2 at (10,0).
                fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 10, 0, 10.0));
                string database = WriteResultDatabase(fixture.ProjectFolder, "Regen.idbr", "EXTRAN", 11.25);
                var data = new DataSet();
                data.ReadXml(database, XmlReadMode.ReadSchema);
                DataTable pipes = data.Tables.Add("MAXDATENKANTE");
                pipes.Columns.Add("bezeichnung", typeof(string));
                pipes.Columns.Add("wasserstandOben", typeof(double));
                pipes.Columns.Add("wasserstandUnten", typeof(double));
                // Top and bottom water levels of H1's own row: 11.25 at the upper end and 10.75 at
                // the lower end.
                pipes.Rows.Add("H1", 11.25, 10.75);
                DataTable dryWeather = data.Tables.Add("STAMMDATENKNOTEN");
                dryWeather.Columns.Add("bezeichnung", typeof(string));
                dryWeather.Columns.Add("hTrocken", typeof(double));
                // Dry-weather levels are given per manhole, 10.6 at S1 and 10.1 at S2.
                dryWeather.Rows.Add("S1", 10.6);
                dryWeather.Rows.Add("S2", 10.1);
                data.WriteXml(database, XmlWriteMode.WriteSchema);

                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    fixture.Structure.Simulation.ResultManager.ImportResult(database, new ResultImportOptions { LoadResultsImmediately = true });
                }

                IFogElement results = fixture.Structure["ResultsPipe"];
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(results.ESRITable, null, true))
                {
                    Assert.True(cursor.GetNext());
                    Assert.Equal(11.25, Convert.ToDouble(results.GetRowValue(cursor.CurrentRow, "FromManholeMaxWaterLevel")), 3);
                    // S2 has no MAXDATENKNOTEN row, so 10.75 can only come from the pipe's own
                    // wasserstandUnten; S1's node value and the pipe's upper level are both 11.25,
                    // so the from end alone would not show the source.
                    Assert.Equal(10.75, Convert.ToDouble(results.GetRowValue(cursor.CurrentRow, "ToManholeMaxWaterLevel")), 3);
                    Assert.Equal(10.6, Convert.ToDouble(results.GetRowValue(cursor.CurrentRow, "DryWeatherFromManholeWaterLevel")), 3);
                    // The dry-weather levels of the pipe's ends come from the STAMMDATENKNOTEN
                    // rows of its from and to manholes: 10.6 for S1, 10.1 for S2.
                    Assert.Equal(10.1, Convert.ToDouble(results.GetRowValue(cursor.CurrentRow, "DryWeatherToManholeWaterLevel")), 3);
                }
            }
        }

        [Fact]
        public void Closing_the_project_releases_the_loaded_result()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The manager is taken before closing and is still asked afterwards, so closing
                // must clear its loaded result.
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;
                var output = new StringWriter();
                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    manager.ImportResult(WriteResultDatabase(fixture.ProjectFolder, "Regen.idbr", "EXTRAN", 11.25),
                                         new ResultImportOptions { LoadResultsImmediately = true });
                }
                Assert.True(manager.SimulationResultExists);

                // CloseProjectIgnoreEditor also clears the project's Structure, as asserted below.
                fixture.Project.CloseProjectIgnoreEditor();

                Assert.False(manager.SimulationResultExists);
                Assert.Null(fixture.Project.Structure);
            }
        }

        [Fact]
        public void A_project_opened_again_has_the_result_that_was_current_when_it_was_closed_loaded()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 0, 0, 10.5);
                string database = WriteResultDatabase(fixture.ProjectFolder, "Regen.idbr", "EXTRAN", 11.25);
                // The repository closes and reopens the same project, so the result must be
                // restored from what the project saved.
                IFogProjectRepository repository = fixture.Extension.ProjectRepository;
                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    fixture.Structure.Simulation.ResultManager.ImportResult(database, new ResultImportOptions { LoadResultsImmediately = true });
                }

                repository.CloseProject();
                repository.OpenProject(fixture.Project);

                // The manager is fetched again because reopening gives the project a new
                // structure.
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;
                Assert.Equal(database, manager.Current?.ResultFile);
                Assert.True(manager.SimulationResultExists);
            }
        }

        [Fact]
        public void Restoring_the_last_current_result_reads_the_entry_marked_current_in_the_project_table()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement table = fixture.Structure["ResultsManager"];
                // Entry {A} is not current and dated 2020; {B} is current and dated 2021.
                AddResultRow(table, "{A}", false, new DateTime(2020, 1, 1));
                AddResultRow(table, "{B}", true, new DateTime(2021, 1, 1));
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;

                manager.RestoreLastCurrentResult();

                // Both entries are listed; GUIDs are sorted because the list order is not part of
                // the check.
                Assert.Equal(new[] { "{A}", "{B}" }, manager.ResultManagerObjects.Select(r => r.GUID).OrderBy(g => g));
                // {B} carries the current flag and also has the later date, so this case alone
                // does not separate the two rules.
                Assert.Equal("{B}", manager.Current.GUID);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Deleting_the_current_result_removes_its_entry_and_results_and_a_database_of_the_computation_folder(bool inComputationFolder)
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 0, 0, 10.5);
                // The computation folder is set in the project metadata and checked, since
                // deleting a result treats databases inside it differently.
                string computationFolder = Directory.CreateDirectory(Path.Combine(fixture.ProjectFolder, "Berechnung")).FullName;
                ((FogProjectMetadata)fixture.Project.Metadata).SetValue(ProjectMetadataNames.COMPUTATION_PATH, computationFolder);
                Assert.Equal(computationFolder, fixture.Project.Metadata.ComputationPath);
                // In the true case the database is written into the computation folder, in the
                // false case into the project folder.
                string database = WriteResultDatabase(inComputationFolder ? computationFolder : fixture.ProjectFolder, "Regen.idbr", "EXTRAN", 11.25);
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;
                var output = new StringWriter();
                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    manager.ImportResult(database, new ResultImportOptions { LoadResultsImmediately = true });
                    // Delete is called on the entry that the import just made current.
                    manager.Delete(manager.Current);
                }

                Assert.Equal(string.Empty, output.ToString());
                Assert.Empty(manager.ResultManagerObjects);
                Assert.Null(manager.Current);
                Assert.False(manager.SimulationResultExists);
                Assert.Equal(0, fixture.Structure["ResultsManhole"].RowCount);
                Assert.Equal(0, fixture.Structure["ResultsManager"].RowCount);
                // Only a database inside the computation folder is removed from disk: with true
                // the file is gone, with false it stays.
                Assert.Equal(!inComputationFolder, File.Exists(database));
            }
        }

        [Fact]
        public void Excluding_a_result_that_is_not_current_keeps_the_loaded_one()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;
                var output = new StringWriter();
                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    // Alt is imported without loading, so it is an entry but not the loaded
                    // result; Neu is then imported, loaded and made current.
                    manager.ImportResult(WriteResultDatabase(fixture.ProjectFolder, "Alt.idbr", "EXTRAN", 1),
                                         new ResultImportOptions());
                    manager.ImportResult(WriteResultDatabase(fixture.ProjectFolder, "Neu.idbr", "EXTRAN", 2),
                                         new ResultImportOptions { LoadResultsImmediately = true });
                    // Exclude removes Alt's entry from the list and leaves Neu loaded and current.
                    manager.Exclude(manager.ResultManagerObjects.Single(r => r.Name == "Alt"));
                }

                Assert.Equal(string.Empty, output.ToString());
                Assert.Equal("Neu", manager.ResultManagerObjects.Single().Name);
                Assert.Equal("Neu", manager.Current.Name);
                Assert.True(manager.SimulationResultExists);
            }
        }

        [Fact]
        public void Importing_an_imported_database_again_makes_it_current_without_a_new_entry()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;
                string database = WriteResultDatabase(fixture.ProjectFolder, "Regen.idbr", "EXTRAN", 1);
                IResultsImportOperationSummary summary;
                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    // The same path is imported twice, and neither import loads values.
                    manager.ImportResult(database, new ResultImportOptions());
                    summary = manager.ImportResult(database, new ResultImportOptions());
                }

                Assert.True(summary.IsSuccessful);
                // The second import finds the existing entry, so it reports success but no new
                // item, and the list still has one entry.
                Assert.False(summary.IsNewItemCreated);
                Assert.Single(manager.ResultManagerObjects);
                Assert.Equal(database, manager.Current.ResultFile);
            }
        }

        [Fact]
        public void A_database_without_results_of_a_known_program_is_not_imported()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;

                // No hidden window here: the program name UNBEKANNT is rejected, the summary is a
                // failure and no entry is added.
                IResultsImportOperationSummary summary = manager.ImportResult(
                    WriteResultDatabase(fixture.ProjectFolder, "Modell.idbr", "UNBEKANNT", 1), new ResultImportOptions());

                Assert.True(summary.IsFailure);
                Assert.Empty(manager.ResultManagerObjects);
            }
        }

        [Fact]
        public void A_current_result_whose_database_is_gone_is_removed_when_the_list_is_updated()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement table = fixture.Structure["ResultsManager"];
                // This entry is marked current, but its Resultfile points to a temp path where the
                // test writes no database.
                AddResultRow(table, "{A}", true, new DateTime(2020, 1, 1));
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;

                var output = new StringWriter();
                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    // Updating the list drops the entry whose file is missing and clears Current,
                    // without showing a message.
                    manager.UpdateResultsList();
                }

                Assert.Equal(string.Empty, output.ToString());
                Assert.Empty(manager.ResultManagerObjects);
                Assert.Null(manager.Current);
            }
        }

        [Fact]
        public void The_result_viewer_of_a_project_without_results_says_that_no_result_is_loaded()
        {
            using (var fixture = new He7ProjectFixture())
            {
                var output = new StringWriter();
                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    // With no imported result the viewer writes the no-result text instead of
                    // opening.
                    fixture.Structure.Simulation.ResultManager.OpenTimeSeriesViewer();
                }

                Assert.Contains(FOG.Project.HystemExtran7.Properties.Resources.NO_RESULT_FILE_IS_LOADED, output.ToString());
            }
        }

        [Fact]
        public void A_result_database_added_in_the_results_manager_becomes_the_current_result()
        {
            using (var fixture = new He7ProjectFixture())
            {
                string database = WriteResultDatabase(fixture.ProjectFolder, "Regen.idbr", "EXTRAN", 11.25);
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;
                // Rows are captured while the dialog is still open, for the checks after it has
                // closed.
                string[] rows = null;

                // Answer is given the form type name, the steps to run on that form, and the call
                // that opens it; the file dialog is handled the same way inside the manager
                // dialog.
                fixture.Answer("He7ResultsManagerDialog", dialog =>
                {
                    // Add opens the file dialog, in which the database is chosen.
                    fixture.Answer("DialogForm", files =>
                    {
                        // File name box: the first plain ComboBox, not a subclass, whose text is
                        // still empty; the database path is typed into it before Open is clicked.
                        He7ProjectFixture.Controls(files).OfType<ComboBox>().First(box => box.GetType() == typeof(ComboBox) && box.Text == "").Text = database;
                        He7ProjectFixture.Controls(files).OfType<Button>().Single(button => button.Text == "Open").PerformClick();
                    }, () => Click(dialog, "btnAdd"));
                    // Each grid row is turned into its first two formatted cells joined by a bar,
                    // giving Regen|True for the added database.
                    rows = He7ProjectFixture.Controls(dialog).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                                            .Select(row => row.Cells[0].FormattedValue + "|" + row.Cells[1].FormattedValue).ToArray();
                    Click(dialog, "btnClose");
                }, manager.ShowManagerDialog);

                // The import message goes to the fixture's own output, since no hidden window is
                // used in this test.
                Assert.Contains(FOG.Project.HystemExtran7.Properties.Resources.MESSAGE_IMPORT_RESULT, fixture.Output.ToString());
                Assert.Equal(new[] { "Regen|True" }, rows);
                Assert.Equal(database, manager.Current.ResultFile);
                Assert.True(manager.SimulationResultExists);
            }
        }

        [Fact]
        public void A_result_layer_shown_draws_its_elements_by_the_loaded_values_in_the_result_group_layer()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 0, 0, 10.5);
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;
                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    manager.ImportResult(WriteResultDatabase(fixture.ProjectFolder, "Regen.idbr", "EXTRAN", 11.25), new ResultImportOptions { LoadResultsImmediately = true });
                }
                IFOGResultLayerManager layers = manager.ResultLayerManager;
                // The manhole water level layer is looked up by its resource name and must belong
                // to the max-values category.
                IFogResultLayerInfo waterLevel = layers.ResultLayers[FOG.Project.HystemExtran7.Properties.Resources.RESULT_LAYER_MANHOLE_WATERLEVEL];
                Assert.Equal(FOG.Project.HystemExtran7.Properties.Resources.RESULT_LAYER_MANHOLE_MAX_CATEGORY, waterLevel.FullName.LayerCategory);

                waterLevel.IsVisible = true;
                // With the layer visible, CreateLayers adds the result group layer to the default
                // map.
                layers.CreateLayers();

                MapContext map = new FOG.Common.ApplicationContext(fixture.Host.Application).DefaultMapContext;
                var group = (ICompositeLayer)map.FindGroupLayer(layers.ResultGroupLayerName);
                // The first layer of the group draws by class breaks on the joined field
                // ResultsManhole.MaxWaterLevel.
                var renderer = (IClassBreaksRenderer)((IGeoFeatureLayer)group.get_Layer(0)).Renderer;
                Assert.Equal("ResultsManhole.MaxWaterLevel", renderer.Field);
                // With one loaded value, 11.25, the lowest break is that value.
                Assert.Equal(11.25, renderer.MinimumBreak);

                waterLevel.IsVisible = false;
                // Once no layer is visible, CreateLayers removes the group layer from the map.
                layers.CreateLayers();
                Assert.Null(map.FindGroupLayer(layers.ResultGroupLayerName));
            }
        }

        private static void Click(Form dialog, string button)
        {
            // Buttons are found by control Name, not caption, and Single throws if the name is
            // missing or used twice.
            He7ProjectFixture.Controls(dialog).OfType<Button>().Single(b => b.Name == button).PerformClick();
        }

        [Fact]
        public void The_result_layers_command_opens_one_layer_manager_for_the_project()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogResultManager manager = fixture.Structure.Simulation.ResultManager;
                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    manager.ShowLayerManagerDialog();
                    // The second call must reuse the open form, so the open forms list holds
                    // exactly one layer manager window.
                    manager.ShowLayerManagerDialog();

                    Form[] forms = System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "FOGResultLayersManagerForm").ToArray();
                    Assert.Single(forms);
                    // The form is closed inside the hidden-window scope so it does not stay open
                    // for later tests.
                    forms[0].Close();
                }
            }
        }

        /// <summary>
        /// A native result database of one program entry with the peak water level of manhole S1.
        /// </summary>
        private static string WriteResultDatabase(string folder, string fileName, string program, double maxWaterLevel)
        {
            // The data set and file use the names the importer reads: PROGINFO with program,
            // version and function, and MAXDATENKNOTEN with node name and water level.
            var data = new DataSet("Ergebnisse");
            DataTable programs = data.Tables.Add("PROGINFO");
            programs.Columns.Add("PROGRAMM", typeof(string));
            programs.Columns.Add("VERSION", typeof(string));
            programs.Columns.Add("FUNKTION", typeof(string));
            programs.Rows.Add(program, "7.0", "Maximum");
            DataTable manholes = data.Tables.Add("MAXDATENKNOTEN");
            manholes.Columns.Add("bezeichnung", typeof(string));
            manholes.Columns.Add("wasserstand", typeof(double));
            manholes.Rows.Add("S1", maxWaterLevel);
            string path = Path.Combine(folder, fileName);
            // WriteSchema stores the column types, so tests that extend the file can read it back
            // typed with ReadSchema.
            data.WriteXml(path, XmlWriteMode.WriteSchema);
            return path;
        }

        /// <summary>
        /// Adds a ResultsManager entry without importing anything; the result file is named after
        /// the GUID in the temp folder, and no database is written there.
        /// </summary>
        private static void AddResultRow(IFogElement table, string guid, bool current, DateTime importDate)
        {
            var row = table.ESRITable.CreateRow();
            table.SetRowValue(row, "GUID", guid);
            table.SetRowValue(row, "CurrentResult", current);
            table.SetRowValue(row, "ImportDate", importDate);
            table.SetRowValue(row, "Resultfile", Path.Combine(Path.GetTempPath(), guid + ".idbr"));
            // Store saves the new row so the manager sees it when it reads the table.
            row.Store();
        }
    }
}
