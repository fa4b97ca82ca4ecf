/*
 * Two tests of project collections. The first checks that a selected-features selector on the
 * manhole element counts only the features selected in the map layer. The second checks that a
 * point table keeps a shortened row as a full-width row when cloned.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project;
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
                // Of the three stored manholes only S1 is selected, so a count of 1 shows the
                // stored but unselected S2 and S3 are left out.
                fixture.Select("Manhole", s1);

                var selector = new FogElementSelectedFeaturesSelector(fixture.Structure["Manhole"]);

                Assert.Equal(1, selector.FeatureCount);
            }
        }

        [Fact]
        public void A_point_table_set_with_a_shorter_point_clones_every_point()
        {
            var table = new FOGSpecificObjectTable(3);
            table.Add(new[] { 0.0, 10, 12 });
            table.Add(new[] { 1.0, 20, 24 });
            // Row 0 is replaced by only two values in a table of width 3. The test expects the
            // clone to keep two rows and to fill the missing third value of row 0 with 0.
            table.Set(0, new[] { 0.5, 11 });

            IFOGSpecificObjectTable clone = table.Clone();

            Assert.Equal(2, clone.RowCount);
            Assert.Equal(new[] { 0.5, 11, 0 }, clone.Get(0));
        }
    }
}
