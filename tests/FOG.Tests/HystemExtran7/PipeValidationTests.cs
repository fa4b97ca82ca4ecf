/*
 * Checks that the validator for missing pipe levels counts the normal pipes that lack a from or to
 * level and leaves out structures such as weirs.
 */
using ESRI.ArcGIS.Carto;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Validation.Pipes;
using FOG.Tests.Project;
using Moq;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    public class PipeValidationTests
    {
        [Fact]
        public void Levels_check_shows_normal_pipes_without_a_level_but_not_structures()
        {
            var model = new NetworkFixture();
            model.AddPipe("M1", "M2", structureType: 1, fromLevel: 10.0, toLevel: null);
            model.AddPipe("M2", "M3", structureType: null, fromLevel: null, toLevel: 9.0);
            model.AddPipe("M3", "M4", structureType: 1, fromLevel: 9.0, toLevel: 8.5);
            // A weir has no levels of its own.
            model.AddPipe("M4", "M5", structureType: 5);
            var validator = new HEValidatorPipeWithoutFromToLevels(model.Project);
            // An empty feature layer is passed; the pipes come from the project of the network
            // fixture.
            var layer = new FeatureLayerClass();

            ILayerValidationResult result = validator.ValidateLayer(layer, new Mock<IFogProgressBar>().Object);

            Assert.True(result.AbleToValidate);
            // M1-M2 lacks its to level and M2-M3 its from level; M3-M4 has both and the weir M4-M5
            // is left out, which gives 2.
            Assert.Equal(2, result.InvalidItemsCount);
        }
    }
}
