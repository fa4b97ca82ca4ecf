/*
 * Runs the project repository's jobs end to end on a He7ProjectFixture: making a project from the
 * template, refusing one that cannot be made, closing and reopening, copying, updating an older
 * database, cutting out a selection, and batch renaming pipes and manholes. Dialogs are answered
 * through fixture.Answer, which gets the form's name, what to do with that form, and the call that
 * brings it up. ClickOk and NameNewProject are the handlers shared by several tests. Results are
 * read back through the repository's CurrentProject, mostly by feature and row counts after
 * reopening. One test works on a bare file geodatabase made with GdbUtils instead of a project.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ProgressBars;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.HystemExtran7.BatchRenaming;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Project
{
    public class He7ProjectManagementJobsTests
    {
        /// <summary>
        /// Clicks the first button whose caption is exactly OK among the controls that
        /// He7ProjectFixture.Controls yields for the dialog; First fails if there is none.
        /// </summary>
        private static void ClickOk(Form dialog) =>
            He7ProjectFixture.Controls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();

        private static void NameNewProject(Form dialog, string name)
        {
            // The time stamp box is cleared before the name is typed, so the tests can predict the
            // new project's folder beside the fixture's from the name alone.
            He7ProjectFixture.Controls(dialog).OfType<CheckBox>().Single(c => c.Name == "chbAddTimeStamp").Checked = false;
            He7ProjectFixture.Controls(dialog).OfType<TextBox>().Single(c => c.Name == "txtProjectName").Text = name;
        }

        [Fact]
        public void A_new_project_is_made_from_the_template_and_becomes_current_with_its_layers_and_without_an_update()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The fixture's own project is the repository's current one before anything else
                // is checked.
                Assert.Same(fixture.Project, fixture.Extension.ProjectRepository.CurrentProject);
                // The new-project dialog's type.
                Assert.Equal(ProjectTypes.HystemExtran7, fixture.Project.ProjectType);
                // The configuration's current mxd file must be the new project's own.
                Assert.Equal(fixture.Project.MxdFilePath, fixture.Extension.ConfigurationManager.CurrentMxdFile);
                // No question (no update of the project) and no error came up.
                Assert.Equal(string.Empty, fixture.Output.ToString());
                // The database age must be Fitting, the state the test name pairs with no update
                // being needed.
                Assert.Equal(EProjectDatabaseAge.Fitting, fixture.Project.RelativeAge);
                // Every element of the structure has its table, and the map its layers, in the project's coordinate system.
                Assert.All(fixture.Structure.Elements, element => Assert.NotNull(element.ESRITable));
                Assert.NotNull(fixture.Structure["Manhole"].ESRIFeatureLayer);
                // FactoryCode is the spatial reference's well-known id; the pipe class must carry
                // 25832, the code this test expects for the project.
                Assert.Equal(25832, ((IGeoDataset)fixture.Structure["Pipe"].ESRIFeatureClass).SpatialReference.FactoryCode);
            }
        }

        [Fact]
        public void A_new_project_whose_folder_cannot_be_made_is_refused_with_the_reason()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // A file of the new project's name stands where its folder would be made.
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(fixture.ProjectFolder), "Blocked"), "");

                // Making the folder Blocked fails because a file of that name already stands
                // there; the refusal must name Blocked in the output and leave the fixture's
                // project current.
                fixture.Answer("NewProjectDialog", dialog =>
                {
                    NameNewProject(dialog, "Blocked");
                    ClickOk(dialog);
                }, fixture.Extension.ProjectRepository.CreateNewProject);

                Assert.Contains("Blocked", fixture.Output.ToString());
                Assert.Same(fixture.Project, fixture.Extension.ProjectRepository.CurrentProject);
            }
        }

        [Fact]
        public void A_new_project_without_the_default_template_is_refused_and_leaves_no_folder()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogConfigurationManager configuration = fixture.Extension.ConfigurationManager;
                // The path of the default template for HystemExtran7 in the current template
                // language; moving it aside means the new project finds no template.
                string template = configuration.GetDefaultModelTemplateGdbPath(
                    new FogProjectDefaultTemplateName(ProjectTypes.HystemExtran7, configuration.CurrentTemplateLanguage));
                Directory.Move(template, template + "_away");
                // The finally block moves the template back even if creating the project throws.
                try
                {
                    fixture.Answer("NewProjectDialog", dialog =>
                    {
                        NameNewProject(dialog, "NoTemplate");
                        // OK, as the dialog's OK button sets it.
                        dialog.DialogResult = DialogResult.OK;
                    }, fixture.Extension.ProjectRepository.CreateNewProject);
                }
                finally
                {
                    Directory.Move(template + "_away", template);
                }

                // No NoTemplate folder may remain beside the project folder, so the refused
                // creation leaves nothing behind, and the fixture's project stays current.
                Assert.False(Directory.Exists(Path.Combine(Path.GetDirectoryName(fixture.ProjectFolder), "NoTemplate")));
                Assert.Same(fixture.Project, fixture.Extension.ProjectRepository.CurrentProject);
            }
        }

        [Fact]
        public void A_closed_project_opens_again_with_its_data()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // One manhole gives the reopened project data to be checked for.
                fixture.AddManhole("S1", 0, 0, 10.5);
                IFogProjectRepository repository = fixture.Extension.ProjectRepository;

                // CloseProject must leave no current project; OpenProject then gets the same
                // project object, so Assert.Same below checks it became current again.
                repository.CloseProject();
                Assert.Null(repository.CurrentProject);
                repository.OpenProject(fixture.Project);

                Assert.Same(fixture.Project, repository.CurrentProject);
                // FeatureCount with a null filter counts every feature, so the one manhole added
                // above must still be there after reopening.
                Assert.Equal(1, fixture.Structure["Manhole"].ESRIFeatureClass.FeatureCount(null));
                Assert.NotNull(fixture.Structure["Manhole"].ESRIFeatureLayer);
            }
        }

        [Fact]
        public void A_copy_of_a_project_opens_with_its_tables_and_their_rows()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 0, 0, 10.5);
                // The original's element count, compared below with the number of the copy's
                // elements that have a table.
                int elements = fixture.Structure.Elements.Count();
                IFogProjectRepository repository = fixture.Extension.ProjectRepository;
                string copyMxdFile = null;

                // The dialog offers a folder beside the project's.
                fixture.Answer("CopyProjectDialog", ClickOk, () => repository.CopyProject(fixture.Project, out copyMxdFile));
                // copyMxdFile is filled through CopyProject's out parameter while Answer runs, and
                // GetProject turns that path into a project to open.
                repository.OpenProject(repository.GetProject(copyMxdFile));

                IFogProject copy = repository.CurrentProject;
                Assert.Equal(copyMxdFile, copy.MxdFilePath);
                // Every element of the copy must have its table, as many as the original has
                // elements, and the manhole row must have come along.
                Assert.Equal(elements, copy.Structure.Elements.Count(element => element.ESRITable != null));
                Assert.Equal(1, copy.Structure["Manhole"].ESRIFeatureClass.FeatureCount(null));
            }
        }

        [Fact]
        public void A_copy_whose_nested_target_folder_cannot_be_made_reports_an_error_and_copies_nothing()
        {
            using (var fixture = new He7ProjectFixture())
            {
                string root = Path.Combine(Path.GetDirectoryName(fixture.ProjectFolder), "CopyTree");
                string source = Path.Combine(root, "Source");
                string target = Path.Combine(root, "Target");
                // Source holds top.txt and a/b/inner.txt; in Target, a/b is a file, so making the
                // nested folder a/b during the copy fails.
                Directory.CreateDirectory(Path.Combine(source, "a", "b"));
                File.WriteAllText(Path.Combine(source, "top.txt"), "top");
                File.WriteAllText(Path.Combine(source, "a", "b", "inner.txt"), "inner");
                // A file where the copy needs the folder a/b.
                Directory.CreateDirectory(Path.Combine(target, "a"));
                File.WriteAllText(Path.Combine(target, "a", "b"), "");

                // FogFileCopierProcess is run directly with the configuration, source and target;
                // StartProcess returns the result code checked below.
                int result = new FOG.Project.FogFileCopierProcess(fixture.Extension.ConfigurationManager,
                    new DirectoryInfo(source), new DirectoryInfo(target)).StartProcess("Copy");

                // The test expects -2, and top.txt must be missing from the target, so the failure
                // is met before any file is copied.
                Assert.Equal(-2, result);
                Assert.False(File.Exists(Path.Combine(target, "top.txt")));
            }
        }

        [Fact]
        public void A_project_of_an_older_database_version_is_updated_on_yes_and_opens_at_the_current_version()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Two manholes and a pipe give the copy data whose counts are checked after the
                // update.
                fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                IFogProjectRepository repository = fixture.Extension.ProjectRepository;
                string copyMxdFile = null;
                // The copy is made outdated, not the fixture's own project.
                fixture.Answer("CopyProjectDialog", ClickOk, () => repository.CopyProject(fixture.Project, out copyMxdFile));
                string metadata = Path.Combine(Path.GetDirectoryName(copyMxdFile), "metadata.xml");
                // The regex rewrites the copy's metadata.xml so its Database version value reads
                // 105, keeping the attribute name through $1 and replacing whatever digits stood
                // there.
                File.WriteAllText(metadata, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(metadata),
                    "(\"Database version\" value=)\"\\d+\"", "$1\"105\""));

                // "Project requires update": Yes.
                fixture.Answer("MessageBoxForm", dialog => dialog.DialogResult = DialogResult.Yes,
                    () => repository.OpenProject(repository.GetProject(copyMxdFile)));

                // After Yes, the copy must be current, at the original's database version, with
                // both manholes and the pipe kept.
                IFogProject copy = repository.CurrentProject;
                Assert.Equal(copyMxdFile, copy.MxdFilePath);
                Assert.Equal(fixture.Project.Metadata.ProjectDatabaseVersion, copy.Metadata.ProjectDatabaseVersion);
                Assert.Equal(2, copy.Structure["Manhole"].ESRIFeatureClass.FeatureCount(null));
                Assert.Equal(1, copy.Structure["Pipe"].ESRIFeatureClass.FeatureCount(null));
            }
        }

        [Fact]
        public void A_field_whose_type_the_update_changes_keeps_its_values_and_its_index()
        {
            // A fresh folder under the temp path, deleted in finally, where an IOException while
            // deleting is ignored.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                IWorkspace workspace = GdbUtils.CreateWorkspace(Path.Combine(folder, "Update.gdb"));
                // A table Levels with one integer field Level; below it gets an index LevelIdx on
                // that field and the rows 3 and 7.
                ITable table = GdbUtils.CreateTable(workspace, "Levels",
                    new List<IField> { GdbUtils.CreateField("Level", "Level", esriFieldType.esriFieldTypeInteger) });
                IFields indexFields = new FieldsClass();
                ((IFieldsEdit)indexFields).AddField(table.Fields.get_Field(table.FindField("Level")));
                IIndexEdit index = new IndexClass();
                index.Name_2 = "LevelIdx";
                index.Fields_2 = indexFields;
                table.AddIndex((IIndex)index);
                foreach (int value in new[] { 3, 7 })
                {
                    IRow row = table.CreateRow();
                    row.set_Value(table.FindField("Level"), value);
                    row.Store();
                }

                // ExistingFieldUpdater is built over a DomainsProvider with empty
                // PlannedDomainChanges and the workspace's domains; MaybeUpdateOutdatedField gets
                // Level as described by the two-argument CreateField, and the assertions require a
                // double field afterwards.
                new FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType.ExistingFieldUpdater(
                        new FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType.DomainsProvider(
                            new FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType.PlannedDomainChanges(), (IWorkspaceDomains2)workspace),
                        new SimpleEventLog(), "Update")
                    .MaybeUpdateOutdatedField(table, GdbUtils.CreateField("Level", "Level"));

                // The field's position is looked up again after the update rather than reused from
                // before it.
                int field = table.FindField("Level");
                Assert.Equal(esriFieldType.esriFieldTypeDouble, table.Fields.get_Field(field).Type);
                // FindIndex reports the index's position through its out parameter; a non-negative
                // position means LevelIdx still exists after the type change.
                table.Indexes.FindIndex("LevelIdx", out int indexPosition);
                Assert.True(indexPosition >= 0);
                var values = new List<double>();
                ICursor cursor = table.Search(null, false);
                // Rows are read until NextRow returns null, and the values are sorted before
                // comparing, so the cursor's order does not matter.
                for (IRow row = cursor.NextRow(); row != null; row = cursor.NextRow())
                {
                    values.Add(System.Convert.ToDouble(row.get_Value(field)));
                }
                Assert.Equal(new[] { 3.0, 7.0 }, values.OrderBy(v => v));
            }
            finally
            {
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void Cutting_a_project_makes_one_from_the_template_with_the_selected_pipes_their_manholes_and_weirs()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Three manholes in a row, S1, S2, S3; H1 from S1 to S2 is selected and H2 from S2
                // to S3 is not.
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature s3 = fixture.AddManhole("S3", 60, 0, 10.0);
                IFeature pipe = fixture.AddPipe("H1", s1, s2);
                fixture.Select("Pipe", pipe);
                fixture.AddPipe("H2", s2, s3);
                // The weir of the selected pipe shares its id.
                IFogElement weirs = fixture.Structure["Weir"];
                // The weir takes a copy of H1's shape and the id H1.
                IFeature weir = weirs.ESRIFeatureClass.CreateFeature();
                weir.Shape = pipe.ShapeCopy;
                weirs.SetRowValue(weir, "WeirID", "H1");
                weir.Store();
                IFogProjectRepository repository = fixture.Extension.ProjectRepository;

                // The question whether to open the cut project is declined.
                fixture.Answer("CopyProjectDialog", ClickOk, () => repository.CutProject(fixture.Project));
                // The cut project is expected in a folder Model_1 beside the project folder, with
                // Model_1.mxd in it, and the test opens it itself through GetProject.
                string cutMxdFile = Path.Combine(Path.GetDirectoryName(fixture.ProjectFolder), "Model_1", "Model_1.mxd");
                repository.OpenProject(repository.GetProject(cutMxdFile));

                IFogProject cut = repository.CurrentProject;
                Assert.Equal(cutMxdFile, cut.MxdFilePath);
                // Only H1, its manholes S1 and S2 and its weir may be in the cut; H2 and S3 stay
                // out.
                Assert.Equal(1, cut.Structure["Pipe"].ESRIFeatureClass.FeatureCount(null));
                Assert.Equal(2, cut.Structure["Manhole"].ESRIFeatureClass.FeatureCount(null));
                Assert.Equal(1, cut.Structure["Weir"].ESRIFeatureClass.FeatureCount(null));
            }
        }

        [Fact]
        public void Cutting_a_project_copies_the_meta_group_assignments_of_the_copied_groups_alone()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature pipe = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                // The selected pipe H1 decides which groups come into the cut: group A lists it
                // among its features.
                fixture.Select("Pipe", pipe);
                // Group A holds the pipe and belongs to meta-group M; a group named M as well
                // belongs to meta-group X.
                AddRow(fixture, "GroupFeatures", "ElementType", fixture.Structure["Pipe"].DBName, "ElementId", "H1", "GroupId", "A");
                AddRow(fixture, "Groups", "GroupId", "A");
                AddRow(fixture, "Groups", "GroupId", "M");
                AddRow(fixture, "MetaGroups", "MetaGroupId", "M");
                AddRow(fixture, "MetaGroups", "MetaGroupId", "X");
                AddRow(fixture, "MetaGroupAssignments", "MetaGroupId", "M", "GroupId", "A");
                AddRow(fixture, "MetaGroupAssignments", "MetaGroupId", "X", "GroupId", "M");
                IFogProjectRepository repository = fixture.Extension.ProjectRepository;

                fixture.Answer("CopyProjectDialog", ClickOk, () => repository.CutProject(fixture.Project));
                repository.OpenProject(repository.GetProject(Path.Combine(Path.GetDirectoryName(fixture.ProjectFolder), "Model_1", "Model_1.mxd")));

                IFogStructure cut = repository.CurrentProject.Structure;
                // Exactly one assignment and one meta-group must be in the cut: M with A, not X
                // with the group M, whose id only matches the meta-group's.
                Assert.Equal(1, cut["MetaGroupAssignments"].ESRITable.RowCount(null));
                Assert.Equal(1, cut["MetaGroups"].ESRITable.RowCount(null));
            }
        }

        /// <summary>
        /// Adds one row to the named element; the arguments alternate field name and value, so an
        /// even count is expected, and Store commits the row.
        /// </summary>
        private static void AddRow(He7ProjectFixture fixture, string elementName, params string[] fieldsAndValues)
        {
            IFogElement element = fixture.Structure[elementName];
            IRow row = element.ESRITable.CreateRow();
            for (int i = 0; i < fieldsAndValues.Length; i += 2)
            {
                element.SetRowValue(row, fieldsAndValues[i], fieldsAndValues[i + 1]);
            }
            row.Store();
        }

        /// <summary>
        /// Reads a string field of a pipe, PipeID unless another field is given, from the row
        /// stored under the feature's OID, so it returns the value as stored after a rename.
        /// </summary>
        private static string PipeId(He7ProjectFixture fixture, IFeature pipe, string field = "PipeID")
        {
            IFogElement pipes = fixture.Structure["Pipe"];
            return (string)pipes.GetRowValue(pipes.ESRITable.GetRow(pipe.OID), field);
        }

        [Fact]
        public void Renaming_pipes_after_their_upper_manhole_numbers_the_second_pipe_of_a_manhole()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature first = fixture.AddPipe("H1", s1, fixture.AddManhole("S2", 30, 0, 10.2));
                // S1 is the upper manhole of both H1 and H2, so both pipes are named after it.
                IFeature second = fixture.AddPipe("H2", s1, fixture.AddManhole("S3", 0, 30, 10.2));

                // What the command runs once its dialog asks for all pipes.
                new He7BatchRenamer(fixture.Structure).RenamePipesAccordingToUpperManhole(false, new DummyProgressBar());

                // The first pipe takes the manhole's name S1, and the second gets S1 with the
                // suffix _1.
                Assert.Equal(new[] { "S1", "S1_1" }, new[] { PipeId(fixture, first), PipeId(fixture, second) });
            }
        }

        [Fact]
        public void Batch_renaming_gives_the_manholes_their_new_names_even_where_two_swap_names()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature pipe = fixture.AddPipe("H1", s1, s2);

                // What the command runs with the name pairs read from the chosen file: a swap goes
                // through as well, and the pipe keeps referring to the same manholes.
                new He7BatchRenamer(fixture.Structure).ApplyRenamingOnElement(fixture.Structure["Manhole"],
                    new[] { new KeyValuePair<string, string>("S1", "S2"), new KeyValuePair<string, string>("S2", "S1") },
                    new DummyProgressBar());

                // Rows are read back by OID, so each feature keeps its object and only its
                // ManholeID changes: the feature that was S1 now reads S2, and the other way
                // round.
                IFogElement manholes = fixture.Structure["Manhole"];
                Assert.Equal("S2", manholes.GetRowValue(manholes.ESRITable.GetRow(s1.OID), "ManholeID"));
                Assert.Equal("S1", manholes.GetRowValue(manholes.ESRITable.GetRow(s2.OID), "ManholeID"));
                // The pipe's From and To ids follow the renames, so it still joins the same two
                // features, now from the one named S2 to the one named S1.
                Assert.Equal(new[] { "S2", "S1" }, new[] { PipeId(fixture, pipe, "FromManholeID"), PipeId(fixture, pipe, "ToManholeID") });
            }
        }
    }
}
