/*
 * Tests exercise the HystemExtran 7 data transfer: opening source geodatabases, converting and
 * copying field values, and importing elements into the fixture's project, directly and through
 * the wizard's dialogs. The helper Transfer does what the wizard's OK does. For each element name
 * it finds the source table by the project table's name, lets the workspace's TableAssociations
 * rule map the fields, and calls ImportData with mode All. Several tests build their source by
 * copying the fixture's own geodatabase, so the schema matches the project. Others create a new
 * geodatabase holding only the fields under test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.DataTransferWizard;
using FOG.Project.HystemExtran7.DataTransferWizard.WorkspaceFactories;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    /// <summary>
    /// The data transfer wizard's import from another project's geodatabase, as its OK runs it: the
    /// workspace opened by its path, each element's fields mapped by the workspace's rules, the
    /// project's importer run with the wizard's default mode.
    /// </summary>
    public class He7DataTransferJobsTests
    {
        /// <summary>A copy of the fixture project's geodatabase as it stands, the source of a transfer.</summary>
        private static string CopyOfProjectDatabase(He7ProjectFixture fixture)
        {
            // A file geodatabase is a folder of files. Copying the top-level files into Source.gdb
            // in the project folder duplicates it, including its object IDs.
            string source = Path.Combine(fixture.ProjectFolder, "Source.gdb");
            Directory.CreateDirectory(source);
            foreach (string file in Directory.GetFiles(fixture.Workspace.PathName))
            {
                File.Copy(file, Path.Combine(source, Path.GetFileName(file)));
            }
            return source;
        }

        /// <summary>
        /// The cast throws if the factory returns another kind of layer for the path.
        /// </summary>
        private static HeImportWorkspaceLayer Open(He7ProjectFixture fixture, string path) =>
            (HeImportWorkspaceLayer)new HeWorkspaceFactory(fixture.Project).OpenWorkspaceLayer(path);

        private static void Transfer(He7ProjectFixture fixture, HeImportWorkspaceLayer source, params string[] elements)
        {
            // Keyed by the element names passed in; a name given twice makes Add throw.
            var associations = new Dictionary<string, IFogProjectTableImportInfo>();
            foreach (string element in elements)
            {
                // The source table is looked up under the name of the project's own table for that
                // element.
                ITable table = source.TryGetTable(((IDataset)fixture.Structure[element].ESRITable).Name);
                var map = new Dictionary<string, string>();
                ((TableAssociations)source.Workspace.Rules[element]).MapFields(table, map);
                associations.Add(element, new ImportInfo(fixture.Structure[element], table, map));
            }
            // MaxStepsToImport is the total row count of all source tables, since RowCount(null)
            // counts every row. The manhole class's spatial reference serves as the map's
            // reference.
            fixture.Project.DataTransferer.ImportData(new He7DataImportParameters
            {
                TransferMode = ImportDataTransferMode.All,
                Associations = associations,
                MaxStepsToImport = associations.Values.Sum(a => a.CorrespondingTable.RowCount(null)),
                TryToConvertValues = true,
                MapSpatialReference = fixture.Structure["Manhole"].ESRISpatialReference,
                ImportWorkspace = source.Workspace,
                AdditionalOptions = new ImportOptions { ConvertValues = true }
            }, new DummyProgressBar());
        }

        [Fact]
        public void A_scaled_field_imports_a_missing_or_unreadable_value_as_missing_not_as_zero()
        {
            // Values of the source field Depth_cm are multiplied by 0.01 when converted.
            var converter = new FieldDataConverter(null, new Dictionary<string, object> { { "Depth_cm", 0.01 } });
            IField source = FOG.Common.GdbUtils.CreateField("Depth_cm", "Depth_cm", esriFieldType.esriFieldTypeString);
            IField target = FOG.Common.GdbUtils.CreateField("Depth", "Depth", esriFieldType.esriFieldTypeDouble);

            // 250 × 0.01 = 2.5 in the double target field.
            object scaled = converter.ConvertFieldValue(250, source, target, true);
            object missing = converter.ConvertFieldValue(DBNull.Value, source, target, true);
            object unreadable = converter.ConvertFieldValue("n/a", source, target, true);

            Assert.Equal(2.5, Convert.ToDouble(scaled), 6);
            // Both DBNull and a non-numeric string come back as null rather than 0.
            Assert.Null(missing);
            Assert.Null(unreadable);
        }

        [Fact]
        public void A_mapped_field_without_a_rule_of_its_own_is_copied_with_the_default_conversion()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature source = fixture.AddManhole("S1", 0, 0, 10.5);
                IFogElement manholes = fixture.Structure["Manhole"];
                string idField = manholes.Fields.IDField.ESRIField.Name;
                // Maps the manhole table's ID field onto itself, so the copy goes from manholes to
                // manholes.
                var mapping = new FOG.Common.Utilities.Mapping.SimpleFieldMapping { Source = manholes.ESRITable, Target = manholes.ESRITable };
                mapping.Map(idField, idField);
                IFeatureBuffer buffer = manholes.ESRIFeatureClass.CreateFeatureBuffer();

                // No field rule is set up for the ID field; the copy writes into the buffer, which
                // is never stored.
                new TableFieldAssociations("Manhole", "Schacht", fixture.Structure)
                    .CopyFeatureValues(source, buffer, mapping, new ImportOptions { ConvertValues = true });

                Assert.Equal("S1", buffer.get_Value(manholes.ESRITable.FindField(idField)));
            }
        }

        [Fact]
        public void The_wizard_opens_a_geodatabase_by_its_path_with_its_feature_classes()
        {
            using (var fixture = new He7ProjectFixture())
            {
                HeImportWorkspaceLayer source = Open(fixture, CopyOfProjectDatabase(fixture));

                Assert.Equal(ImportWorkspaceType.GDB, source.Workspace.WorkspaceType);
                // The feature class names include Schacht, the name under which the manholes are
                // stored in the geodatabase.
                Assert.Contains("Schacht", source.ExternalFeatureClasses.Keys);
            }
        }

        [Fact]
        public void The_wizard_opens_a_path_to_a_dataset_inside_a_geodatabase_as_that_geodatabase()
        {
            using (var fixture = new He7ProjectFixture())
            {
                string path = CopyOfProjectDatabase(fixture);
                Open(fixture, path);

                // A path to the Schacht dataset inside the geodatabase opens the geodatabase
                // itself, with the same classes as the plain path.
                HeImportWorkspaceLayer source = Open(fixture, Path.Combine(path, "Schacht"));

                Assert.Equal(ImportWorkspaceType.GDB, source.Workspace.WorkspaceType);
                Assert.Contains("Schacht", source.ExternalFeatureClasses.Keys);
            }
        }

        [Fact]
        public void The_transfer_from_a_geodatabase_of_the_same_schema_brings_the_manholes_and_pipes_with_their_shapes()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Builds S1 at (0, 0) and S2 at (30, 0) joined by pipe H1, then copies the
                // database as the source.
                fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                string path = CopyOfProjectDatabase(fixture);
                // The project's own pipes and manholes are deleted after the copy, so anything
                // found afterwards came in through the import.
                fixture.Structure["Pipe"].ESRITable.DeleteSearchedRows(null);
                fixture.Structure["Manhole"].ESRITable.DeleteSearchedRows(null);

                Transfer(fixture, Open(fixture, path), "Manhole", "Pipe");

                IFogElement manholes = fixture.Structure["Manhole"];
                // Two manholes and one pipe come back, and S2 keeps its x of 30 from the source
                // shape.
                Assert.Equal(2, manholes.RowCount);
                Assert.Equal(1, fixture.Structure["Pipe"].RowCount);
                Assert.Equal(30, ((IPoint)manholes.ESRIFeatureClass.GetFeature(FeatureOf(manholes, "S2")).Shape).X, 6);
            }
        }

        [Fact]
        public void A_pipe_that_the_transfer_turns_into_a_pump_loses_its_connection_point()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement pipes = fixture.Structure["Pipe"];
                IFeature h1 = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                // H1 is marked as an ordinary pipe in the project and given a connection point
                // with its shape and the ID H1.
                pipes.SetRowValue(h1, "StructureType", (short)HePipeStructureType.Pipe);
                h1.Store();
                IFogElement points = fixture.Structure["ConnectionPoint"];
                IFeature point = points.ESRIFeatureClass.CreateFeature();
                point.Shape = h1.ShapeCopy;
                points.SetRowValue(point, points.Fields.IDFieldName, "H1");
                point.Store();
                // In the source H1 is a pump.
                HeImportWorkspaceLayer source = Open(fixture, CopyOfProjectDatabase(fixture));
                ITable sourcePipes = source.TryGetTable(((IDataset)pipes.ESRITable).Name);
                // The copy keeps object IDs, so H1's source row is found by its project OID. It is
                // switched to Pump there.
                IRow sourceH1 = sourcePipes.GetRow(h1.OID);
                sourceH1.set_Value(sourcePipes.FindField(pipes.Fields["StructureType"].ESRIName), (short)HePipeStructureType.Pump);
                sourceH1.Store();
                IFogElement pumps = fixture.Structure["Pump"];
                ITable sourcePumps = source.TryGetTable(((IDataset)pumps.ESRITable).Name);
                // A pump row with the ID H1 is added to the source so that the pump exists
                // alongside the changed pipe.
                IRow pump = sourcePumps.CreateRow();
                pump.set_Value(sourcePumps.FindField(pumps.Fields.IDField.ESRIName), "H1");
                pump.Store();

                Transfer(fixture, source, "Manhole", "Pipe", "Pump");

                // After the transfer H1 is a pump and the project has no connection points left.
                Assert.Equal((short)HePipeStructureType.Pump, Convert.ToInt16(pipes.GetRowValue(pipes.ESRITable.GetRow(h1.OID), "StructureType")));
                Assert.Equal(0, points.RowCount);
            }
        }

        /// <summary>
        /// Scans every feature and returns the OID of the first one whose ID field equals the given
        /// id, or -1 if none does. Equals compares the string with the stored value, so only a
        /// string value can match.
        /// </summary>
        private static int FeatureOf(IFogElement element, string id)
        {
            IFeatureCursor cursor = element.ESRIFeatureClass.Search(null, false);
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
            {
                if (id.Equals(element.GetRowValue(feature, element.Fields.IDFieldName))) return feature.OID;
            }
            return -1;
        }

        /// <summary>A geodatabase with one building, its name in Name and in SrcName.</summary>
        private static string SourceOfABuilding(He7ProjectFixture fixture, string name, string srcName)
        {
            // Creates a separate Buildings.gdb in the project folder with a Building polygon class
            // in the project's building spatial reference.
            IWorkspace workspace = FOG.Common.GdbUtils.CreateWorkspace(Path.Combine(fixture.ProjectFolder, "Buildings.gdb"));
            ISpatialReference spatialReference = fixture.Structure["Building"].ESRISpatialReference;
            IFeatureClass buildings = FOG.Common.GdbUtils.CreateFeatureClass(workspace, "Building", esriGeometryType.esriGeometryPolygon, spatialReference,
                new[] { "Name", "SrcName" }.Select(field => FOG.Common.GdbUtils.CreateField(field, field, esriFieldType.esriFieldTypeString)));
            IFeature building = buildings.CreateFeature();
            var shape = new PolygonClass { SpatialReference = spatialReference };
            // A closed 20 × 20 square; the first point is repeated at the end.
            foreach (double[] xy in new[] { new[] { 0.0, 0 }, new[] { 20.0, 0 }, new[] { 20.0, 20 }, new[] { 0.0, 20 }, new[] { 0.0, 0 } })
                shape.AddPoint(new PointClass { X = xy[0], Y = xy[1] });
            building.Shape = shape;
            building.set_Value(buildings.FindField("Name"), name);
            building.set_Value(buildings.FindField("SrcName"), srcName);
            building.Store();
            // The path of the new workspace is what the wizard's path box is given.
            return workspace.PathName;
        }

        [Fact]
        public void The_field_mapping_dialog_of_the_wizard_takes_the_chosen_source_field_into_the_import()
        {
            using (var fixture = new He7ProjectFixture())
            {
                string source = SourceOfABuilding(fixture, "old1", "House North");
                // An edit session is started on the project workspace through the ESRI Object
                // Editor extension before the wizard is shown.
                fixture.Answer("", null, () => ((IEditor)fixture.Host.Application.FindExtensionByName("ESRI Object Editor")).StartEditing(fixture.Workspace));
                string[] choices = null;

                // This handler runs on the wizard opened by ShowDataTransferDialog, the last
                // argument.
                fixture.Answer("HeImportWizardDialog", wizard =>
                {
                    Control Named(string name) => He7ProjectFixture.Controls(wizard).First(c => c.Name == name);
                    ((TabControl)Named("m_tcImport")).SelectedTab = (TabPage)Named("m_tbpArea");
                    Named("m_txtAreaWorkspacePath").Text = source;
                    // Leaving the path box opens the workspace.
                    wizard.GetType().GetMethod("OpenAreaWorkspace", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(wizard, null);
                    // The field mapping dialog is opened by the single button inside the control
                    // named Building.
                    fixture.Answer("HeImportWizardFieldMappingDialog", mapping =>
                    {
                        var grid = He7ProjectFixture.Controls(mapping).OfType<DataGridView>().Single();
                        // The row whose first column shows "Name (Name)" is the target field Name;
                        // its second column is a combo box cell listing the source fields.
                        DataGridViewCell name = grid.Rows.Cast<DataGridViewRow>().Single(row => row.Cells[0].FormattedValue.Equals("Name (Name)")).Cells[1];
                        choices = ((DataGridViewComboBoxCell)name).Items.Cast<object>().Select(item => item.ToString()).ToArray();
                        grid.CurrentCell = name;
                        grid.BeginEdit(false);
                        ((ComboBox)grid.EditingControl).SelectedIndex = Array.IndexOf(choices, "SrcName (SrcName)");
                        grid.EndEdit();
                        He7ProjectFixture.Controls(mapping).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    }, Named("Building").Controls.OfType<Button>().Single().PerformClick);
                    // The wizard's OK runs the import.
                    fixture.Answer("", null, ((Button)Named("btnOK")).PerformClick);
                    wizard.Close();
                }, fixture.Project.DataTransferer.ShowDataTransferDialog);

                Assert.Contains("SrcName (SrcName)", choices);
                IFogElement buildings = fixture.Structure["Building"];
                Assert.Equal(1, buildings.RowCount);
                // The imported name is "House North" from SrcName, not "old1" from the source's
                // Name field, so the chosen mapping was used.
                Assert.Equal("House North", buildings.GetRowValue(buildings.ESRITable.Search(null, false).NextRow(), "Name"));
            }
        }

        [Fact]
        public void The_transfer_of_a_pipe_brings_its_left_and_right_cross_section_slopes_to_their_own_sides()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature from = fixture.AddManhole("S1", 0, 0, 10.5), to = fixture.AddManhole("S2", 30, 0, 10.2);
                IWorkspace workspace = FOG.Common.GdbUtils.CreateWorkspace(Path.Combine(fixture.ProjectFolder, "Pipes.gdb"));
                // The source pipe class has string fields Name, FM_ID and TM_ID, and the two slope
                // fields created with CreateField's default type.
                IFeatureClass sourcePipes = FOG.Common.GdbUtils.CreateFeatureClass(workspace, "Haltung", esriGeometryType.esriGeometryPolyline,
                    fixture.Structure["Pipe"].ESRISpatialReference, new[] { "Name", "FM_ID", "TM_ID" }
                        .Select(field => FOG.Common.GdbUtils.CreateField(field, field, esriFieldType.esriFieldTypeString))
                        .Concat(new[] { "NIEGUNGLINKS", "NIEGUNGRECHTS" }.Select(field => FOG.Common.GdbUtils.CreateField(field, field))));
                IFeature sourcePipe = sourcePipes.CreateFeature();
                var line = new PolylineClass();
                // The line runs from S1's point to S2's point, matching the manholes named in
                // FM_ID and TM_ID.
                line.AddPoint((IPoint)from.Shape);
                line.AddPoint((IPoint)to.Shape);
                sourcePipe.Shape = line;
                // The left and right values differ (0.02 and 0.05), so a swap between the sides
                // would be caught.
                foreach (var value in new Dictionary<string, object> { { "Name", "H1" }, { "FM_ID", "S1" }, { "TM_ID", "S2" }, { "NIEGUNGLINKS", 0.02 }, { "NIEGUNGRECHTS", 0.05 } })
                    sourcePipe.set_Value(sourcePipes.FindField(value.Key), value.Value);
                sourcePipe.Store();

                Transfer(fixture, Open(fixture, workspace.PathName), "Pipe");

                IFogElement pipes = fixture.Structure["Pipe"];
                IFeature pipe = fixture.Features("Pipe").Single();
                // Each source slope arrives in the field for its own side.
                Assert.Equal(0.02, Convert.ToDouble(pipes.GetRowValue(pipe, "CrossSectionSlopeLeft")), 6);
                Assert.Equal(0.05, Convert.ToDouble(pipes.GetRowValue(pipe, "CrossSectionSlopeRight")), 6);
            }
        }

        [Fact]
        public void The_area_page_of_the_wizard_offers_the_sanitary_catchments_once()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // SiteNames belongs to the project's FogProjectDataImporter, so the data
                // transferer is cast to that type.
                var importer = (FOG.Project.DataTransfer.FogProjectDataImporter)fixture.Project.DataTransferer;

                // Each page row is one element; the page's import takes the elements by name.
                Assert.Single(importer.SiteNames, "SanitaryCatchment");
            }
        }

        [Fact]
        public void The_2D_import_updates_the_ground_types_whose_ids_are_integers()
        {
            using (var fixture = new He7ProjectFixture())
            {
                int groundTypes = fixture.Structure["Groundtypes"].RowCount;
                // The project must already hold ground types; otherwise an unchanged count of zero
                // would prove nothing.
                Assert.NotEqual(0, groundTypes);

                // The auxiliaries page, where the 2D model's import opens, takes the ground types.
                Transfer(fixture, Open(fixture, CopyOfProjectDatabase(fixture)), "Groundtypes");

                // Importing from a copy of the same database leaves the count unchanged, so the
                // existing ground types are updated rather than added a second time.
                Assert.Equal(groundTypes, fixture.Structure["Groundtypes"].RowCount);
            }
        }
    }
}
