using ESRI.ArcGIS.Geodatabase;
using FOG.GraphControls.Management.ProfileAdapting;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Network.Profile.Commands;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.LongitudinalProfile
{
    public class He7ProfileInterpolationTests
    {
        private static IFeature AddPipe(He7ProjectFixture fixture, string id, IFeature from, IFeature to, double length, double fromLevel, double toLevel)
        {
            IFogElement pipes = fixture.Structure["Pipe"];
            IFeature pipe = fixture.AddPipe(id, from, to);
            pipes.SetRowValue(pipe, "StructureType", 1);
            pipes.SetRowValue(pipe, "Length", length);
            pipes.SetRowValue(pipe, "FromLevel", fromLevel);
            pipes.SetRowValue(pipe, "ToLevel", toLevel);
            pipe.Store();
            return pipe;
        }

        [Fact]
        public void Pipe_bottoms_from_a_slope_fall_from_the_first_level_along_the_profile()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 100);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 99);
                IFeature s3 = fixture.AddManhole("S3", 90, 0, 98);
                AddPipe(fixture, "H1", s1, s2, 30, 100, 99.9);
                AddPipe(fixture, "H2", s2, s3, 60, 99.5, 98.2);
                var constructor = new ProfileDatasetConstructor
                {
                    CurrentProject = fixture.Project,
                    NodesClassDescription = fixture.Structure["Manhole"],
                    PipesClassDescription = fixture.Structure["Pipe"],
                };
                constructor.CreateNewProfileDataset();
                constructor.FillContentFromPathSelection(fixture.Structure.Network.RestoreExistingNetworkPath(
                    fixture.Project.GuiConfiguration.ProfileElementsUpdater, new[] { "S1", "S2", "S3" }, new[] { "H1", "H2" }, true));
                ILongitudinalProfileDataset profile = constructor.ProfileDatasetObject;

                ICommandResult result = new He7LongitudinalProfileCommandsFactory(fixture.Project)
                    .CreateCommandPipeBottomFromSlope(0.01, true, false).Apply(profile);

                Assert.True(result.Success);
                Assert.Equal(99.7, profile.Pipes[0].ToLevelChanged.Value, 6);
                Assert.Equal(99.7, profile.Pipes[1].FromLevelChanged.Value, 6);
                Assert.Equal(99.1, profile.Pipes[1].ToLevelChanged.Value, 6);
            }
        }
    }
}
