/*
 * Tests comparing the HE7 project model with an external geodatabase model, using manholes as the
 * example. CreateExternalModel builds both sides. CompareManholes runs
 * ElementToExternalTableComparer over manholes and pipes into a result database, and stores that
 * database's path in the model comparison settings. The apply test relies on that stored path: it
 * writes the attribute changes, loads the comparison layers into the map, selects every difference
 * and applies them. The last test checks the ID validation that is done before comparing.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using ArcMap;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.ModelComparison;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    public class He7ModelComparisonJobsTests
    {
        /// <summary>
        /// The project holds S1 and S2; the external model holds S1 with another invert level and S3.
        /// </summary>
        private static IWorkspace CreateExternalModel(He7ProjectFixture fixture)
        {
            fixture.AddManhole("S1", 0, 0, 10.5);
            fixture.AddManhole("S2", 30, 0, 10.2);
            IWorkspace external = GdbUtils.CreateWorkspace(Path.Combine(fixture.ProjectFolder, "Extern.gdb"));
            foreach (string elementName in new[] { "Manhole", "Pipe" })
            {
                IFeatureClass own = fixture.Structure[elementName].ESRIFeatureClass;
                // Each external feature class takes its shape type from the project's class and
                // its fields from a clone of the project's fields. This gives both sides the same
                // schema without sharing one field collection.
                GdbUtils.CreateFeatureClass(external, fixture.Structure[elementName].DBName, own.ShapeType, null, (IFields)((IClone)own.Fields).Clone());
            }
            IFogElement manholes = fixture.Structure["Manhole"];
            IFeatureClass externalManholes = GdbUtils.OpenFeatureClassFromWorkspace(external, manholes.DBName);
            // The pairs give one of each kind of difference. S1 is in both models but with a
            // different level (9.75 against 10.5), S3 exists only in the external model, and S2
            // only in the project.
            foreach (var (id, level) in new[] { ("S1", 9.75), ("S3", 11.0) })
            {
                IFeature feature = externalManholes.CreateFeature();
                feature.Shape = GeometryUtils.CreatePointAsIs(0, id == "S1" ? 0 : 60);
                // The ID and level fields are found by their ESRI names in the external class,
                // because field positions can differ from the project class.
                feature.Value[externalManholes.FindField(manholes.Fields.IDField.ESRIName)] = id;
                feature.Value[externalManholes.FindField(manholes.Fields["BottomLevel"].ESRIName)] = level;
                feature.Store();
            }
            return external;
        }

        private static IWorkspace CompareManholes(He7ProjectFixture fixture, out System.Collections.Generic.List<AttributeChange> changes)
        {
            IWorkspace external = CreateExternalModel(fixture);
            string resultPath = Path.Combine(fixture.ProjectFolder, "Vergleich.gdb");
            ((IHe7SettingsManager)fixture.Project.SettingsManager).ModelComparisonSettings.ComparisonDatabasePath = resultPath;
            // The result database is created at the path just stored in the settings. The apply
            // test later reads this path to find the comparison group layer.
            IWorkspace result = GdbUtils.CreateWorkspace(resultPath);
            // What comparing models runs once the external database is chosen.
            var comparer = new ElementToExternalTableComparer(fixture.Structure);
            // Changes from both elements go into one list. The pipe classes are empty on both
            // sides, so they add no differences.
            changes = new System.Collections.Generic.List<AttributeChange>();
            foreach (string elementName in new[] { "Manhole", "Pipe" })
            {
                IFogElement element = fixture.Structure[elementName];
                changes.AddRange(comparer.Compare(element, GdbUtils.OpenDatasetFromWorkspaceAsTable(external, element.DBName), result, null, new DummyProgressBar()));
            }
            return result;
        }

        private static int Count(IWorkspace workspace, string name) =>
            GdbUtils.OpenFeatureClassFromWorkspace(workspace, name).FeatureCount(null);

        [Fact]
        public void Comparing_models_writes_the_new_omitted_and_changed_manholes_and_the_changed_values()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IWorkspace result = CompareManholes(fixture, out var changes);

                string name = fixture.Structure["Manhole"].DBName;
                // The three counts follow from the data in CreateExternalModel: S3 is new, S2 is
                // omitted and S1 is changed.
                Assert.Equal(1, Count(result, name + ElementToExternalTableComparer.POSTFIX_NEW));
                Assert.Equal(1, Count(result, name + ElementToExternalTableComparer.POSTFIX_OMITTED));
                Assert.Equal(1, Count(result, name + ElementToExternalTableComparer.POSTFIX_CHANGED));
                // S1's level is the only attribute that differs, so the test expects exactly one
                // change for that field, on row S1.
                AttributeChange change = Assert.Single(changes, c => c.AttributeName == fixture.Structure["Manhole"].Fields["BottomLevel"].ESRIName);
                Assert.Equal("S1", change.RowId);
            }
        }

        [Fact]
        public void Applying_the_differences_of_the_loaded_comparison_layers_brings_the_external_manholes_into_the_project()
        {
            using (var fixture = new He7ProjectFixture())
            using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
            {
                IWorkspace result = CompareManholes(fixture, out var changes);
                // Comparing ends by writing the changed values into the result database.
                typeof(He7ModelComparer).GetMethod("WriteChanges", BindingFlags.NonPublic | BindingFlags.Static)
                                        .Invoke(null, new object[] { result, changes });
                // The comparer works from the result database path in the settings. After
                // LoadLayers the test expects exactly one comparison group layer for that path in
                // the focus map.
                var comparer = new He7ModelComparer(fixture.Structure);
                comparer.LoadLayers();
                // The user selects the differences to apply in the comparison layers.
                string resultPath = ((IHe7SettingsManager)fixture.Project.SettingsManager).ModelComparisonSettings.ComparisonDatabasePath;
                ICompositeLayer group = Assert.Single(He7ModelComparer.FindGroupLayers(resultPath, fixture.Host.Application.MxDocument.FocusMap));
                // Every feature in every comparison layer is added to that layer's selection, so
                // all three differences are applied.
                for (int i = 0; i < group.Count; i++)
                {
                    var layer = (IFeatureLayer)group.Layer[i];
                    IFeatureCursor selected = layer.FeatureClass.Search(null, false);
                    for (IFeature f = selected.NextFeature(); f != null; f = selected.NextFeature())
                    {
                        ((IFeatureSelection)layer).Add(f);
                    }
                }

                comparer.ApplyDifferences();

                IFogElement manholes = fixture.Structure["Manhole"];
                var levels = new System.Collections.Generic.Dictionary<string, object>();
                IFeatureCursor cursor = manholes.ESRIFeatureClass.Search(null, false);
                // Maps each manhole ID to its bottom level after the apply. A duplicated ID would
                // keep the last level read.
                for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                {
                    levels[(string)manholes.GetRowValue(f, "ManholeID")] = manholes.GetRowValue(f, "BottomLevel");
                }
                // The expected result is that S3 was added, S2 was removed and S1 took the
                // external level of 9.75.
                Assert.Equal(new[] { "S1", "S3" }, levels.Keys.OrderBy(k => k));
                Assert.Equal(9.75, levels["S1"]);
            }
        }

        [Fact]
        public void Manholes_without_a_name_or_with_a_repeated_name_are_reported_before_comparing()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IWorkspace external = CreateExternalModel(fixture);
                // A second S1 and a manhole with no ID are added to the project before the
                // comparison runs.
                fixture.AddManhole("S1", 60, 0, 10.0);
                fixture.AddManhole(null, 90, 0, 10.0);
                IFogElement manholes = fixture.Structure["Manhole"];

                var messages = new ElementToExternalTableComparer(fixture.Structure)
                    .ValidateIds(manholes, GdbUtils.OpenDatasetFromWorkspaceAsTable(external, manholes.DBName), new DummyProgressBar());

                // Two messages are expected, one for the repeated name and one for the missing
                // name. Only the first is checked by content, by requiring that some message names
                // S1.
                Assert.Equal(2, messages.Count);
                Assert.Contains(messages, m => m.Contains("S1"));
            }
        }
    }
}
