using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Validation.Manholes.Pipe;
using FOG.Project.HystemExtran7.Validation.Network;
using FOG.Project.HystemExtran7.Validation.Pipes;
using FOG.Tests.Support;
using Moq;
using Xunit;

namespace FOG.Tests.Validation
{
    public class He7NetworkValidationTests
    {
        [Fact]
        public void Checking_the_manholes_shows_those_whose_bottom_lies_above_a_pipe_leaving_or_entering_them()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Manhole S1's bottom (10.8) lies above the 10.5 level where H1 leaves it. S2 and
                // S3 match their pipe levels exactly, so only S1 is invalid.
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.8);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature s3 = fixture.AddManhole("S3", 60, 0, 9.9);
                IFogElement pipes = fixture.Structure["Pipe"];
                // Each tuple holds a pipe and its from and to levels.
                foreach (var (pipe, from, to) in new[] { (fixture.AddPipe("H1", s1, s2), 10.5, 10.2), (fixture.AddPipe("H2", s2, s3), 10.2, 9.9) })
                {
                    pipes.SetRowValue(pipe, "StructureType", (int)HePipeStructureType.Pipe);
                    pipes.SetRowValue(pipe, "FromLevel", from);
                    pipes.SetRowValue(pipe, "ToLevel", to);
                    // The values set on the row are written to the feature by Store.
                    pipe.Store();
                }
                var validator = new HEValidatorManholeBottomAbovePipeBottom(fixture.Project);

                ILayerValidationResult result = validator.ValidateLayer(
                    (IGeoFeatureLayer)fixture.Structure["Manhole"].ESRIFeatureLayer, new Mock<IFogProgressBar>().Object);

                Assert.True(result.AbleToValidate);
                Assert.Equal(1, result.InvalidItemsCount);
            }
        }

        [Fact]
        public void Checking_the_pipe_levels_shows_only_the_pipes_missing_a_level()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature s3 = fixture.AddManhole("S3", 60, 0, 9.9);
                IFogElement pipes = fixture.Structure["Pipe"];
                // The (double?) casts make the tuple's level types nullable, so the null entries
                // that follow compile. H1 has both levels, H2 has none, and H3 has only a to
                // level.
                foreach (var (pipe, from, to) in new[] { (fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), s2), (double?)10.5, (double?)10.2),
                                                         (fixture.AddPipe("H2", s2, s3), null, null),
                                                         (fixture.AddPipe("H3", s3, fixture.AddManhole("S4", 90, 0, 9.6)), null, 9.6) })
                {
                    pipes.SetRowValue(pipe, "StructureType", (int)HePipeStructureType.Pipe);
                    pipes.SetRowValue(pipe, "FromLevel", from);
                    pipes.SetRowValue(pipe, "ToLevel", to);
                    pipe.Store();
                }
                var validator = new HEValidatorPipeWithoutFromToLevels(fixture.Project);
                // The prepared layer is validated and then read back. After validation it lists
                // only the pipes that were shown, in the order H2, H3.
                IFeatureLayer layer = validator.PrepareFeatureLayer();

                ILayerValidationResult result = validator.ValidateLayer((IGeoFeatureLayer)layer, new Mock<IFogProgressBar>().Object);

                var shown = new System.Collections.Generic.List<object>();
                IFeatureCursor cursor = layer.Search(null, false);
                // NextFeature returns null after the last feature.
                for (IFeature pipe = cursor.NextFeature(); pipe != null; pipe = cursor.NextFeature())
                {
                    shown.Add(pipes.GetRowValue(pipe, "PipeID"));
                }
                Assert.Equal(new object[] { "H2", "H3" }, shown);
                Assert.Equal(2, result.InvalidItemsCount);
            }
        }

        [Fact]
        public void Checking_the_network_counts_the_subnetworks_that_have_no_outlet()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // There are two separate subnetworks: S1–S2, where S2 is marked as an outlet
                // below, and S3–S4, which has no outlet. That makes one invalid subnetwork.
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), s2);
                fixture.AddPipe("H2", fixture.AddManhole("S3", 0, 50, 10.5), fixture.AddManhole("S4", 30, 50, 10.2));
                IFogElement manholes = fixture.Structure["Manhole"];
                manholes.SetRowValue(s2, "Outlet", 1);
                s2.Store();
                var validator = new He7NetworkSubnetworksWithoutOutletValidator(fixture.Structure);

                ILayerValidationResult result = validator.ValidateLayer(
                    (IGeoFeatureLayer)fixture.Structure["Pipe"].ESRIFeatureLayer, new Mock<IFogProgressBar>().Object);

                Assert.True(result.AbleToValidate);
                Assert.Equal(1, result.InvalidItemsCount);
            }
        }

        [Fact]
        public void Checking_parallel_pipes_shows_two_pipes_joining_the_same_manholes_in_opposite_directions()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                // H1 runs S1→S2 and H3 runs S2→S1, so both count as invalid. H2 only shares S2 and
                // is not counted.
                fixture.AddPipe("H1", s1, s2);
                fixture.AddPipe("H2", s2, fixture.AddManhole("S3", 60, 0, 9.9));
                fixture.AddPipe("H3", s2, s1);
                var validator = new HEValidatorParallelPipes(fixture.Project);

                IFeatureLayer layer = validator.PrepareFeatureLayer();
                ILayerValidationResult result = validator.ValidateLayer((IGeoFeatureLayer)layer, new Mock<IFogProgressBar>().Object);

                Assert.Equal(2, result.InvalidItemsCount);
            }
        }

        [Fact]
        public void Checking_invert_level_steps_passes_over_a_manhole_without_a_name()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFogElement pipes = fixture.Structure["Pipe"];
                // H1 arrives at S2 at 10.2 and H2 leaves it at 10.4, a 0.2 step up at S2 that
                // gives one invalid item.
                foreach (var (pipe, from, to) in new[] { (fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), s2), 10.5, 10.2),
                                                         (fixture.AddPipe("H2", s2, fixture.AddManhole("S3", 60, 0, 9.9)), 10.4, 9.9) })
                {
                    pipes.SetRowValue(pipe, "StructureType", (int)HePipeStructureType.Pipe);
                    pipes.SetRowValue(pipe, "FromLevel", from);
                    pipes.SetRowValue(pipe, "ToLevel", to);
                    pipe.Store();
                }
                // This manhole has no name and no pipe; validation must pass over it without
                // counting it.
                fixture.AddManhole(null, 90, 0, 9.6);
                var validator = new HeValidatorPipeInvertLevelUpStep(fixture.Project);

                IFeatureLayer layer = validator.PrepareFeatureLayer();
                ILayerValidationResult result = validator.ValidateLayer((IGeoFeatureLayer)layer, new Mock<IFogProgressBar>().Object);

                Assert.Equal(1, result.InvalidItemsCount);
            }
        }

        [Fact]
        public void Checking_invert_level_changes_shows_the_pipes_whose_ends_differ_at_a_manhole_in_the_shipped_layer()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFogElement pipes = fixture.Structure["Pipe"];
                // H1 arrives at S2 at 10.2 and H2 leaves at 10.0. Both pipes at that manhole are
                // shown, so the layer holds two features and two annotation classes.
                foreach (var (pipe, from, to) in new[] { (fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), s2), 10.5, 10.2),
                                                         (fixture.AddPipe("H2", s2, fixture.AddManhole("S3", 60, 0, 9.9)), 10.0, 9.9) })
                {
                    pipes.SetRowValue(pipe, "StructureType", (int)HePipeStructureType.Pipe);
                    pipes.SetRowValue(pipe, "FromLevel", from);
                    pipes.SetRowValue(pipe, "ToLevel", to);
                    pipe.Store();
                }
                var validator = new He7ValidatorPipeInvertLevelChange2(fixture.Project);

                IFeatureLayer layer = validator.PrepareFeatureLayer();
                ILayerValidationResult result = validator.ValidateLayer((IGeoFeatureLayer)layer, new Mock<IFogProgressBar>().Object);

                Assert.Equal(2, result.InvalidItemsCount);
                Assert.Equal(2, layer.FeatureClass.FeatureCount(null));
                Assert.Equal(2, ((IGeoFeatureLayer)layer).AnnotationProperties.Count);
            }
        }
    }
}
