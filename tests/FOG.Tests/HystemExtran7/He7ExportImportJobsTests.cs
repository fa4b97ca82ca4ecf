/*
 * Checks that the native HystemExtran 7 model exchange works in both directions against a
 * throwaway project from He7ProjectFixture. Export tests draw features into the fixture, call the
 * simulation's ExportDatabaseForExternalUse, then reopen the written .idbm file in a fresh
 * He7NativeObjectModel and read what is on disk. Import tests first write a database through New,
 * CreateEntity, Save and Close, then call DoImport and read the project's feature classes. The
 * NewOrReplace, Update and All modes decide whether entries are created, only changed, or
 * restored. The last three tests only build the export dialog and the import wizard and inspect
 * their controls.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.DataTransferWizard.Wizard;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    public class He7ExportImportJobsTests
    {
        [Fact]
        public void Export_to_file_writes_the_manholes_and_pipes_into_a_native_model_database()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // AddManhole returns the created feature, so the two manholes are the pipe's ends:
                // S1 at (0,0) with bottom 10.5 and S2 at (30,0) with bottom 10.2.
                fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                string path = Path.Combine(fixture.ProjectFolder, "Export.idbm");

                // What the export command runs once its dialog is confirmed.
                IFogMessages messages = ((He7Simulation)fixture.Structure.Simulation)
                    .ExportDatabaseForExternalUse(path, He7NativeImportExportMode.NewOrReplace, new ExportToHe7SpecialOptions(false, false, false, null));

                // A new model loads the file from disk, so the asserts see what the export wrote
                // and not the exporter's own objects.
                var model = new He7NativeObjectModel();
                model.Load(path, null);
                // Assert.Equal on sequences also compares order, so the ids must come back as S1
                // then S2.
                Assert.Equal(new[] { "S1", "S2" }, model.GetAllIdsOfExactType<SchachtDO>());
                Assert.Equal(10.5, model.GetEntity<SchachtDO>("S1").Sohlhoehe);
                Assert.Equal(new[] { "H1" }, model.GetAllIdsOfExactType<RohrDO>());
            }
        }

        [Fact]
        public void Import_from_file_reads_the_manholes_of_a_native_model_database_into_the_project()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The source database is built by hand so that nothing from the project can leak
                // into the result; the model is saved and closed before DoImport opens the same
                // path.
                string path = Path.Combine(fixture.ProjectFolder, "Import.idbm");
                var written = new He7NativeObjectModel();
                written.New(path);
                SchachtDO manhole = written.CreateEntity<SchachtDO>("S7");
                // X and Y become the point geometry of the imported manhole; Deckelhoehe is
                // written but not checked.
                manhole.XKoordinate = 12;
                manhole.YKoordinate = 4;
                manhole.Sohlhoehe = 98.25;
                manhole.Deckelhoehe = 101.5;
                written.Save();
                written.Close();

                // What the import command runs once its dialog is confirmed.
                IFogSimpleMessages messages = ((He7Simulation)fixture.Structure.Simulation)
                    .DoImport(path, He7NativeImportExportMode.NewOrReplace, false, null);

                // The project starts with no manholes, so a row count of 1 shows that S7 arrived
                // and nothing else was created.
                IFogElement manholes = fixture.Structure["Manhole"];
                Assert.Equal(1, manholes.RowCount);
                IFeature imported = manholes.ESRIFeatureClass.Search(null, false).NextFeature();
                Assert.Equal("S7", manholes.GetRowValue(imported, "ManholeID"));
                Assert.Equal(98.25, manholes.GetRowValue(imported, "BottomLevel"));
                // Shape X is compared to 12 to six decimal places, because geometry coordinates
                // are doubles that may pick up rounding on storage.
                Assert.Equal(12, ((IPoint)imported.Shape).X, 6);
            }
        }

        [Fact]
        public void A_catchment_exported_to_file_and_deleted_comes_back_with_its_area_on_import()
        {
            using (var fixture = new He7ProjectFixture())
            {
                string path = Path.Combine(fixture.ProjectFolder, "Model.idbm");
                // From these four numbers the import must give back 400 square units, which is a
                // 20 by 20 square if they are two opposite corners.
                fixture.AddArea("Catchment", "C1", 0, 5, 20, 25);
                Export(fixture, path, He7NativeImportExportMode.NewOrReplace);
                // The catchment is deleted after the export, so the All-mode import can only bring
                // it back from the file.
                fixture.Features("Catchment").Single().Delete();

                ((He7Simulation)fixture.Structure.Simulation).DoImport(path, He7NativeImportExportMode.All, false, null);

                IFeature catchment = fixture.Features("Catchment").Single();
                Assert.Equal("C1", fixture.Structure["Catchment"].GetRowValue(catchment, "CatchmentID"));
                // The area is compared to three decimal places, so small rounding in the rebuilt
                // polygon does not fail the check.
                Assert.Equal(400, ((IArea)catchment.Shape).Area, 3);
            }
        }

        /// <summary>
        /// Same export options as the first test's inline call: three false flags and no extra
        /// argument.
        /// </summary>
        private static IFogMessages Export(He7ProjectFixture fixture, string path, He7NativeImportExportMode mode) =>
            ((He7Simulation)fixture.Structure.Simulation)
                .ExportDatabaseForExternalUse(path, mode, new ExportToHe7SpecialOptions(false, false, false, null));

        [Fact]
        public void Exporting_in_update_mode_changes_the_manholes_of_the_database_and_adds_none()
        {
            using (var fixture = new He7ProjectFixture())
            {
                string path = Path.Combine(fixture.ProjectFolder, "Existing.idbm");
                var existing = new He7NativeObjectModel();
                existing.New(path);
                // The database holds S1 with bottom level 1, and the project holds S1 at 10.5 plus
                // S2, which the database lacks.
                existing.CreateEntity<SchachtDO>("S1").Sohlhoehe = 1;
                existing.Save();
                existing.Close();
                fixture.AddManhole("S1", 0, 0, 10.5);
                fixture.AddManhole("S2", 30, 0, 10.2);

                Export(fixture, path, He7NativeImportExportMode.Update);

                var model = new He7NativeObjectModel();
                model.Load(path, null);
                // In Update mode only ids already in the database are written: S1 goes from 1 to
                // 10.5, and S2 is not added.
                Assert.Equal(new[] { "S1" }, model.GetAllIdsOfExactType<SchachtDO>());
                Assert.Equal(10.5, model.GetEntity<SchachtDO>("S1").Sohlhoehe);
            }
        }

        [Fact]
        public void Exporting_a_structure_in_update_mode_replaces_its_nodes_in_the_database_and_doubles_none()
        {
            using (var fixture = new He7ProjectFixture())
            {
                string path = Path.Combine(fixture.ProjectFolder, "Existing.idbm");
                var existing = new He7NativeObjectModel();
                existing.New(path);
                // The database's structure B1 is linked to node S1; the project's B1 points its
                // node K1 at S2 instead.
                existing.CreateEntity<BauwerkDO>("B1");
                BauwerkKnotenDO old = existing.CreateEntity<BauwerkKnotenDO>();
                old.Bauwerk = "B1";
                old.Knoten = "S1";
                existing.Save();
                existing.Close();
                fixture.AddArea("Bauwerk", "B1", 0, 0, 10, 10);
                IFeature node = fixture.AddPoint("BauwerkKnoten", "K1", 5, 5);
                fixture.Structure["BauwerkKnoten"].SetRowValue(node, "BauwerkId", "B1");
                fixture.Structure["BauwerkKnoten"].SetRowValue(node, "KnotenId", "S2");
                // Store writes the two SetRowValue changes to the feature before the export reads
                // the project.
                node.Store();

                Export(fixture, path, He7NativeImportExportMode.Update);

                var model = new He7NativeObjectModel();
                model.Load(path, null);
                // A single link B1|S2 shows that the update replaced the structure's old S1 link
                // instead of adding a second one.
                Assert.Equal(new[] { "B1|S2" }, model.GetList<BauwerkKnotenDO>().Select(n => n.Bauwerk + "|" + n.Knoten));
            }
        }

        [Fact]
        public void Two_manholes_of_one_name_stop_the_export_and_leave_no_database_behind()
        {
            using (var fixture = new He7ProjectFixture())
            {
                string path = Path.Combine(fixture.ProjectFolder, "Export.idbm");
                fixture.AddManhole("S1", 0, 0, 10.5);
                // Both manholes carry the id S1, which the export rejects with
                // FogValidationException.
                fixture.AddManhole("S1", 30, 0, 10.2);

                Assert.Throws<FOG.Common.Controls.FogValidationException>(() => Export(fixture, path, He7NativeImportExportMode.NewOrReplace));
                // No file may exist at the path afterwards, so validation must fail before the
                // database is created.
                Assert.False(File.Exists(path));
            }
        }

        [Fact]
        public void Importing_in_update_mode_changes_the_manholes_of_the_project_and_adds_none()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // OID of the project's own S1 is kept so the same row can be read back after the
                // import.
                IFeature own = fixture.AddManhole("S1", 0, 0, 10.5);
                string path = Path.Combine(fixture.ProjectFolder, "Import.idbm");
                var written = new He7NativeObjectModel();
                written.New(path);
                foreach (string id in new[] { "S1", "S2" })
                {
                    SchachtDO manhole = written.CreateEntity<SchachtDO>(id);
                    manhole.XKoordinate = 0;
                    manhole.YKoordinate = 0;
                    manhole.Sohlhoehe = 9.5;
                }
                written.Save();
                written.Close();

                ((He7Simulation)fixture.Structure.Simulation).DoImport(path, He7NativeImportExportMode.Update, false, null);

                // Update mode changes the matching project row to 9.5 and skips S2 from the file,
                // so the project still holds one manhole.
                IFogElement manholes = fixture.Structure["Manhole"];
                Assert.Equal(1, manholes.RowCount);
                Assert.Equal(9.5, manholes.GetRowValue(manholes.ESRITable.GetRow(own.OID), "BottomLevel"));
            }
        }

        [Fact]
        public void The_group_box_of_the_export_dialog_gets_its_window_while_it_reads_no_group()
        {
            // The dialog is built from the fixture's structure and is disposed with it; it is
            // never shown.
            using (var fixture = new He7ProjectFixture())
            using (var dialog = new He7ExportDialog(fixture.Structure))
            {
                He7GroupFilterControl groups = dialog.Controls.OfType<He7GroupFilterControl>().Single();

                // No group (or "(All)") reads as no text; the window is made all the same.
                Assert.Null(groups.Text);
                // Reading Handle forces the control's window to be created, and a non-zero value
                // shows that creation succeeded with a null Text.
                Assert.NotEqual(IntPtr.Zero, groups.Handle);
            }
        }

        [Fact]
        public void The_import_wizard_of_the_data_transfer_is_made_with_its_four_pages()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The wizard takes its name lists from the project's data transferer, which here
                // must be a FogProjectDataImporter.
                var importer = (FogProjectDataImporter)fixture.Project.DataTransferer;
                using (var wizard = new HeImportWizardDialog(fixture.Project, importer.StructureNames, importer.SiteNames, importer.AuxiliaryTableImportNames))
                {
                    TabControl pages = wizard.Controls.OfType<TabControl>().Single();
                    Assert.Equal(4, pages.TabPages.Count);
                }
            }
        }

        [Fact]
        public void The_2D_import_opens_the_wizard_on_the_page_of_the_2D_elements()
        {
            using (var fixture = new He7ProjectFixture())
            {
                var importer = (FogProjectDataImporter)fixture.Project.DataTransferer;
                // The same wizard as the previous test, this time asked for a starting page before
                // it is shown.
                using (var wizard = new HeImportWizardDialog(fixture.Project, importer.StructureNames, importer.SiteNames, importer.AuxiliaryTableImportNames))
                {
                    // As the 2D model's import command asks for it.
                    wizard.SetPreSelectedTabpageOnLoad(global::FOG.Project.HystemExtran7.Properties.Resources.IMPORTNAME_2D);
                    // The page choice is applied when the form loads, so the wizard must be shown
                    // before its selected tab is read.
                    wizard.Show();

                    TabControl pages = wizard.Controls.OfType<TabControl>().Single();
                    // m_tbpAuxiliaries is the page expected for the 2D import name; Close runs
                    // before the using block disposes the wizard.
                    Assert.Equal("m_tbpAuxiliaries", pages.SelectedTab.Name);
                    wizard.Close();
                }
            }
        }
    }
}
