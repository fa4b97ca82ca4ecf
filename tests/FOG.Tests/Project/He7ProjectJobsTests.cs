using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geometry;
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
        public void Group_editing_saves_the_changed_values_of_the_loaded_manholes()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature manhole = fixture.AddManhole("S1", 0, 0, 10.5);
                fixture.AddManhole("S2", 30, 0, 10.2);
                IFogElement manholes = fixture.Structure["Manhole"];
                int bottomLevel = manholes.Fields.FindESRIIndex("BottomLevel");

                IFogGroupEditingContext session = fixture.Structure.StartGroupEditing();
                IFogElementGroupEditing group = session.GetObjectGroup("Manhole");
                group.Load(false, null);
                IFogGroupEditedObject edited = group.Objects.Single(o => o.OID == manhole.OID);
                edited.Values[bottomLevel] = 9.75;
                session.Save();

                Assert.Equal(9.75, manholes.GetRowValue(manholes.ESRITable.GetRow(manhole.OID), "BottomLevel"));
                Assert.Equal(2, group.Objects.Count());
            }
        }
        [Fact]
        public void Project_settings_stored_in_the_project_folder_are_loaded_back()
        {
            using (var fixture = new He7ProjectFixture())
            {
                var settings = (IHe7SettingsManager)fixture.Project.SettingsManager;
                settings.ModelComparisonSettings.ComparisonDatabasePath = "Vergleich.gdb";
                settings.Store();
                settings.ModelComparisonSettings.ComparisonDatabasePath = null;

                settings.Load();

                Assert.Equal("Vergleich.gdb", settings.ModelComparisonSettings.ComparisonDatabasePath);
            }
        }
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
                lost.Delete();
                var constructor = new FogMissingManholesConstructorForTest
                {
                    CurrentProject = fixture.Project,
                    ManholeConstructor = ((FogNetwork)fixture.Structure.Network).ManholeConstructor,
                    Parameters = new CreateMissingManholeParameters { TryDeriveNewManholeNameFromReferenceInPipe = nameFromPipe },
                };

                constructor.CreateMissingManholes();

                IFogElement manholes = fixture.Structure["Manhole"];
                IFogElement pipes = fixture.Structure["Pipe"];
                var createdFeatures = new System.Collections.Generic.List<IFeature>();
                IFeatureCursor cursor = manholes.ESRIFeatureClass.Search(null, false);
                for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                {
                    if (f.OID != upper.OID) createdFeatures.Add(f);
                }
                IFeature newManhole = Assert.Single(createdFeatures);
                string newId = (string)manholes.GetRowValue(newManhole, "ManholeID");
                Assert.Equal(newId, pipes.GetRowValue(pipes.ESRITable.GetRow(pipe.OID), "ToManholeID"));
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
                fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                var constructor = new FogMissingManholesConstructorForTest
                {
                    CurrentProject = fixture.Project,
                    ManholeConstructor = ((FogNetwork)fixture.Structure.Network).ManholeConstructor,
                    Parameters = new CreateMissingManholeParameters(),
                };

                Assert.Throws<FOG.Project.NotApplicableDataException>(() => constructor.CreateMissingManholes());
                Assert.Equal(2, fixture.Structure["Manhole"].RowCount);
            }
        }

        [Fact]
        public void Logical_snapping_moves_the_pipe_ends_onto_the_manholes_they_refer_to()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature pipe = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                var drawn = new PolylineClass();
                drawn.AddPoint(GeometryUtils.CreatePointAsIs(0.5, 0.4));
                drawn.AddPoint(GeometryUtils.CreatePointAsIs(29, -1));
                pipe.Shape = drawn;
                pipe.Store();

                new PipeToManholesSnapper { Structure = fixture.Structure }
                    .SnapForTesting(PipeSnappingMode.StraightLine, PipeSnappingType.Logical, 0);

                var snapped = (IPolyline)fixture.Structure["Pipe"].ESRIFeatureClass.GetFeature(pipe.OID).Shape;
                Assert.Equal(0, snapped.FromPoint.X, 6);
                Assert.Equal(0, snapped.FromPoint.Y, 6);
                Assert.Equal(30, snapped.ToPoint.X, 6);
                Assert.Equal(0, snapped.ToPoint.Y, 6);
            }
        }
    }
}
