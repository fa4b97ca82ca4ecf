/*
 * Builds small manhole and pipe networks in an He7 project fixture and loads them into a
 * longitudinal profile dataset. Profile commands from the project's factories are then applied,
 * and the tests check the changed levels in the dataset or, after writing, in the stored objects.
 * AddPipe gives each pipe a structure type, length, end levels and an egg cross section of height
 * 0.9. Line lays out four manholes 30 m apart, and Profile restores the network path from the
 * given ids and fills a new dataset from it. Write stores the dataset while answering the warning
 * dialog with Yes; expected values are straight-line levels over the profile stations.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.GraphControls;
using FOG.GraphControls.Management.ProfileAdapting;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Network.Profile.Commands;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.LongitudinalProfile
{
    public class He7ProfileInterpolationTests
    {
        private static IFeature AddPipe(He7ProjectFixture fixture, string id, IFeature from, IFeature to, double length, double fromLevel, double toLevel)
        {
            // The row values set below reach the feature through the single Store at the end.
            IFogElement pipes = fixture.Structure["Pipe"];
            IFeature pipe = fixture.AddPipe(id, from, to);
            pipes.SetRowValue(pipe, "StructureType", (int)HePipeStructureType.Pipe);
            pipes.SetRowValue(pipe, "Length", length);
            pipes.SetRowValue(pipe, "FromLevel", fromLevel);
            pipes.SetRowValue(pipe, "ToLevel", toLevel);
            // Egg-shaped: its width is two thirds of its height.
            pipes.SetRowValue(pipe, "CrossSectionType", (int)He7StandardCrossSections.Egg);
            // With the egg ratio, this height of 0.9 leads to the stored width of 0.6 asserted
            // further down.
            pipes.SetRowValue(pipe, "Diameter", 0.9);
            pipe.Store();
            return pipe;
        }

        /// <summary>The profile of the manholes and pipes as the program first loads it.</summary>
        private static ILongitudinalProfileDataset Profile(He7ProjectFixture fixture, string[] manholes, string[] pipes)
        {
            var constructor = new ProfileDatasetConstructor
            {
                CurrentProject = fixture.Project,
                NodesClassDescription = fixture.Structure["Manhole"],
                PipesClassDescription = fixture.Structure["Pipe"],
            };
            // The dataset is created first; FillContentFromPathSelection then fills it, and
            // ProfileDatasetObject returns it.
            constructor.CreateNewProfileDataset();
            // Ids are passed in path order, as S1 to S4 and H1 to H3 in Line.
            constructor.FillContentFromPathSelection(fixture.Structure.Network.RestoreExistingNetworkPath(
                fixture.Project.GuiConfiguration.ProfileElementsUpdater, manholes, pipes, true));
            return constructor.ProfileDatasetObject;
        }

        /// <summary>S1 (10.5) to S4 (9.6) in steps of 30 m; the pipe levels between are to be interpolated.</summary>
        private static ILongitudinalProfileDataset Line(He7ProjectFixture fixture)
        {
            IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
            IFeature s2 = fixture.AddManhole("S2", 30, 0, 11);
            IFeature s3 = fixture.AddManhole("S3", 60, 0, 11);
            IFeature s4 = fixture.AddManhole("S4", 90, 0, 9.6);
            // H2 lies flat at 11 and S2 and S3 have bottoms of 11, all off the straight line from
            // 10.5 to 9.6, so the expected 10.2 and 9.9 can only come from interpolation.
            AddPipe(fixture, "H1", s1, s2, 30, 10.5, 10.2);
            AddPipe(fixture, "H2", s2, s3, 30, 11, 11);
            AddPipe(fixture, "H3", s3, s4, 30, 11, 9.6);
            return Profile(fixture, new[] { "S1", "S2", "S3", "S4" }, new[] { "H1", "H2", "H3" });
        }

        [Fact]
        public void A_pipe_without_a_structure_type_keeps_its_length_in_the_profile()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement pipes = fixture.Structure["Pipe"];
                // Only Length is set, not StructureType, so the pipe is not a structure and its
                // length of 50 stays in the profile.
                IFeature pipe = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 100), fixture.AddManhole("S2", 50, 0, 99.5));
                pipes.SetRowValue(pipe, "Length", 50.0);
                pipe.Store();

                ILongitudinalProfileDataset profile = Profile(fixture, new[] { "S1", "S2" }, new[] { "H1" });

                Assert.False(profile.Pipes[0].IsStructure);
                Assert.Equal(50.0, profile.Pipes[0].Length, 6);
            }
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
                ILongitudinalProfileDataset profile = Profile(fixture, new[] { "S1", "S2", "S3" }, new[] { "H1", "H2" });

                // Slope 0.01 from the first level 100: at station 30 the level is 100 - 0.3 =
                // 99.7, shared by the end of H1 and the start of H2; at station 90 it is 100 - 0.9
                // = 99.1.
                ICommandResult result = new He7LongitudinalProfileCommandsFactory(fixture.Project)
                    .CreateCommandPipeBottomFromSlope(0.01, true, false).Apply(profile);

                Assert.True(result.Success);
                Assert.Equal(99.7, profile.Pipes[0].ToLevelChanged.Value, 6);
                Assert.Equal(99.7, profile.Pipes[1].FromLevelChanged.Value, 6);
                Assert.Equal(99.1, profile.Pipes[1].ToLevelChanged.Value, 6);
            }
        }

        [Fact]
        public void Manhole_bottoms_between_the_first_and_last_value_follow_the_stations_of_a_newly_loaded_profile()
        {
            using (var fixture = new He7ProjectFixture())
            {
                ILongitudinalProfileDataset profile = Line(fixture);

                // Between 10.5 at S1 and 9.6 at S4 over 90 m the fall is 0.01 per metre, so S2 at
                // 30 m gets 10.2, S3 at 60 m gets 9.9 and S4 keeps 9.6.
                ICommandResult result = new He7LongitudinalProfileCommandsFactory(fixture.Project)
                    .CreateCommandInterpolateBottomManhole(InterpolationMode.BetweenFirstAndLastValue).Apply(profile);

                Assert.True(result.Success);
                Assert.Equal(10.2, profile.Manholes[1].ChangedBottomLevel.Value, 6);
                Assert.Equal(9.9, profile.Manholes[2].ChangedBottomLevel.Value, 6);
                Assert.Equal(9.6, profile.Manholes[3].ChangedBottomLevel.Value, 6);
            }
        }

        [Fact]
        public void Accepted_pipe_bottoms_are_stored_with_the_width_of_their_height()
        {
            using (var fixture = new He7ProjectFixture())
            {
                ILongitudinalProfileDataset profile = Line(fixture);
                // The same interpolation on pipes gives H2, which spans stations 30 to 60, the end
                // levels 10.2 and 9.9.
                new He7LongitudinalProfileCommandsFactory(fixture.Project)
                    .CreateCommandInterpolateBottomPipe(InterpolationMode.BetweenFirstAndLastValue).Apply(profile);

                // The handler sets DialogResult Yes on the DetailedWarningForm dialog that the
                // validated write may show.
                fixture.Answer("DetailedWarningForm", dialog => dialog.DialogResult = System.Windows.Forms.DialogResult.Yes,
                    () => new ProfileDatasetWriter(profile) { CurrentProject = fixture.Project }.WriteToDatabaseWithValidation());

                IFogObject h2 = fixture.Structure.ObjectGroupFactory.GetGroup("Pipe").GetObject("H2");
                Assert.Equal(10.2, (double)h2.GetValue("FromLevel"), 6);
                Assert.Equal(9.9, (double)h2.GetValue("ToLevel"), 6);
                // The stored width follows from the egg section's height: two thirds of 0.9 is
                // 0.6.
                Assert.Equal(0.6, (double)h2.GetValue("Width"), 6);
            }
        }

        private static void Write(He7ProjectFixture fixture, ILongitudinalProfileDataset profile)
        {
            fixture.Answer("DetailedWarningForm", dialog => dialog.DialogResult = System.Windows.Forms.DialogResult.Yes,
                () => new ProfileDatasetWriter(profile) { CurrentProject = fixture.Project }.WriteToDatabaseWithValidation());
        }

        [Fact]
        public void Undo_manhole_levels_from_assigned_to_measured_keeps_the_status_in_the_profile_and_stores_it()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                // BottomStatus false marks S2 as not measured, so the change from Assigned to
                // Measured has something to act on.
                fixture.Structure["Manhole"].SetRowValue(s2, "BottomStatus", false);
                s2.Store();
                AddPipe(fixture, "H1", fixture.AddManhole("S1", 0, 0, 10.5), s2, 30, 10.5, 10.2);
                ILongitudinalProfileDataset profile = Profile(fixture, new[] { "S1", "S2" }, new[] { "H1" });

                ICommandResult result = fixture.Project.LongitudalProfileDialogCommandsFactory
                    .CreateCommandChangeManholeStatus(fogMeasurementTypes.Assigned, fogMeasurementTypes.Measured).Apply(profile);
                Write(fixture, profile);
                // After the write and AcceptChanges the dataset still shows S2 as measured, and
                // the stored S2 reads BottomStatus true.
                profile.AcceptChanges();

                Assert.True(result.Success);
                Assert.True(profile.Manholes[1].BottomLevelMeasured);
                IFogObject stored = fixture.Structure.ObjectGroupFactory.GetGroup("Manhole").GetObject("S2");
                Assert.True(System.Convert.ToBoolean(stored.GetValue("BottomStatus")));
            }
        }

        [Fact]
        public void Undo_pipe_levels_stores_the_changed_status_of_the_pipe_ends()
        {
            using (var fixture = new He7ProjectFixture())
            {
                ILongitudinalProfileDataset profile = Line(fixture);

                // On the pipes of Line the status change reaches both ends, so H2's FromStatus and
                // ToStatus are both true after the write.
                ICommandResult result = fixture.Project.LongitudalProfileDialogCommandsFactory
                    .CreateCommandChangePipesStatus(fogMeasurementTypes.Assigned, fogMeasurementTypes.Measured).Apply(profile);
                Write(fixture, profile);

                Assert.True(result.Success);
                IFogObject h2 = fixture.Structure.ObjectGroupFactory.GetGroup("Pipe").GetObject("H2");
                Assert.True(System.Convert.ToBoolean(h2.GetValue("FromStatus")));
                Assert.True(System.Convert.ToBoolean(h2.GetValue("ToStatus")));
            }
        }
    }
}
