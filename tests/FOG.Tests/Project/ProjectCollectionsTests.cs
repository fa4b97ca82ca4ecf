using ESRI.ArcGIS.Geodatabase;
using FOG.Project.Structure.Core;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Project
{
    public class ProjectCollectionsTests
    {
        [Fact]
        public void The_selected_features_selector_counts_only_the_features_selected_on_the_map()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10);
                fixture.AddManhole("S2", 30, 0, 10);
                fixture.AddManhole("S3", 60, 0, 10);
                fixture.Select("Manhole", s1);

                var selector = new FogElementSelectedFeaturesSelector(fixture.Structure["Manhole"]);

                Assert.Equal(1, selector.FeatureCount);
            }
        }
    }
}
