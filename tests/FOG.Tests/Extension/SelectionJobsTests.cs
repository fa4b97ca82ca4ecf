/*
 * Builds small sewer networks in the project fixture and puts their manhole and pipe layers on the
 * host's map. It then drives RouteFunctionality with small envelope clicks, checking each step's
 * return code and the OIDs selected in route order. Other cases run FogEndPipesAndManholesSelector
 * with upper or lower end flags, and read the resulting selection back from the feature layers. In
 * these tests a step returns 0 when it picks a start manhole or changes nothing, 1 when it adds a
 * pipe and manhole, and -1 when it removes the last step.
 */
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Fog.Extension.Selection;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Network;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Extension
{
    /// <summary>
    /// The route selection tools hand each click to the route functionality of the current project:
    /// the first click picks a start manhole, each further one the pipe leaving the last manhole
    /// towards the click. The end pipes and manholes command hands the parameters of its dialog to
    /// the end selector of the project's network.
    /// </summary>
    public class SelectionJobsTests
    {
        /// <summary>
        /// Adds the manhole and pipe layers to the host's map, as the project's map document holds them.
        /// </summary>
        private static void ShowOnMap(He7ProjectFixture fixture)
        {
            // Each fixture structure element supplies its feature class, which gets a new layer on
            // the focus map.
            foreach (string name in new[] { "Manhole", "Pipe" })
            {
                IFogElement element = fixture.Structure[name];
                IFeatureLayer layer = CartoUtils.CreateFeatureLayer(element.ESRIFeatureClass);
                fixture.Host.Application.MxDocument.FocusMap.AddLayer(layer);
            }
        }

        /// <summary>
        /// Turns a point into a 2 by 2 envelope centred on it; for example, (15, 0) becomes (14,
        /// -1) to (16, 1), so anything within one unit is hit.
        /// </summary>
        private static IGeometry Click(double x, double y)
        {
            IEnvelope envelope = new EnvelopeClass();
            envelope.PutCoords(x - 1, y - 1, x + 1, y + 1);
            return envelope;
        }

        /// <summary>
        /// Always asks for end pipes together with their manholes; the two flags choose whether
        /// upper ends, lower ends or both are selected.
        /// </summary>
        private static void Select(He7ProjectFixture fixture, bool upperEnds, bool lowerEnds)
        {
            new FogEndPipesAndManholesSelector
            {
                Parameters = new SelectEndPipesParameters
                {
                    SelectEndPipes = true,
                    SelectEndPipeManholes = true,
                    SelectUpperNetworkEnds = upperEnds,
                    SelectLowerNetworkEnds = lowerEnds,
                },
                ManholeElement = fixture.Structure["Manhole"],
                PipeElement = fixture.Structure["Pipe"],
            }.Select();
        }

        /// <summary>
        /// Sorts the OIDs ascending, so the assertions do not depend on the order the layer reports
        /// its selection.
        /// </summary>
        private static int[] Selected(He7ProjectFixture fixture, string element)
        {
            return CartoUtils.GetSelectedOids(fixture.Structure[element].ESRIFeatureLayer).OrderBy(o => o).ToArray();
        }

        /// <summary>
        /// S1 and S2 lie on the x axis, and from S2 the sewer forks to S3 at (20, 10) and to S4 at
        /// (20, -10).
        /// </summary>
        [Fact]
        public void Clicks_along_a_sewer_select_its_manholes_and_pipes_in_route_order()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10);
                IFeature s2 = fixture.AddManhole("S2", 10, 0, 9);
                IFeature s3 = fixture.AddManhole("S3", 20, 10, 8);
                IFeature s4 = fixture.AddManhole("S4", 20, -10, 8);
                IFeature h1 = fixture.AddPipe("H1", s1, s2);
                fixture.AddPipe("H2", s2, s3);
                IFeature h3 = fixture.AddPipe("H3", s2, s4);
                ShowOnMap(fixture);
                var route = new RouteFunctionality(fixture.Project);

                // The click covers S1 only, so S1 becomes the start manhole.
                Assert.Equal(0, route.PerformStep(Click(0, 0), 0));
                // H1 is the only pipe leaving S1, so a click towards x = 15 adds H1 and S2.
                Assert.Equal(1, route.PerformStep(Click(15, 0), 0));
                // The click at (25, -12) lies past S4 on the lower branch, so H3 is chosen over
                // H2.
                Assert.Equal(1, route.PerformStep(Click(25, -12), 0));

                Assert.Equal(new[] { s1.OID, s2.OID, s4.OID }, route.SelectedManholeOIDs);
                Assert.Equal(new[] { h1.OID, h3.OID }, route.SelectedPipeOIDs);
            }
        }

        /// <summary>
        /// A straight sewer S1 at x = 0, S2 at x = 10, S3 at x = 20, with the route already run to
        /// S3.
        /// </summary>
        [Fact]
        public void A_click_back_beyond_the_previous_manhole_removes_the_last_step_but_a_near_one_does_not()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10);
                IFeature s2 = fixture.AddManhole("S2", 10, 0, 9);
                IFeature s3 = fixture.AddManhole("S3", 20, 0, 8);
                IFeature h1 = fixture.AddPipe("H1", s1, s2);
                fixture.AddPipe("H2", s2, s3);
                ShowOnMap(fixture);
                var route = new RouteFunctionality(fixture.Project);
                route.PerformStep(Click(0, 0), 0);
                route.PerformStep(Click(15, 0), 0);
                route.PerformStep(Click(25, 0), 0);

                // x = 15 lies between S2 and S3, not back beyond S2, so the route stays as it is.
                Assert.Equal(0, route.PerformStep(Click(15, 0), 0));
                // x = 5 lies beyond S2, the manhole before the last, so H2 and S3 are dropped
                // again.
                Assert.Equal(-1, route.PerformStep(Click(5, 0), 0));

                Assert.Equal(new[] { s1.OID, s2.OID }, route.SelectedManholeOIDs);
                Assert.Equal(new[] { h1.OID }, route.SelectedPipeOIDs);
            }
        }

        /// <summary>
        /// The click envelope from (-0.5, -1) to (1.5, 1) covers both S1 at x = 0 and S2 at x = 1,
        /// so it is ambiguous and -1 is kept as the last manhole.
        /// </summary>
        [Fact]
        public void No_start_manhole_is_picked_where_the_click_holds_two()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 0, 0, 10);
                fixture.AddManhole("S2", 1, 0, 9);
                ShowOnMap(fixture);
                var route = new RouteFunctionality(fixture.Project);

                route.PerformStep(Click(0.5, 0), 0);

                Assert.Equal(-1, route.LastSelectedManholeOID);
            }
        }

        /// <summary>
        /// H2 and H3 end in S3 and S4, which have no pipe leaving them, so only those pipes and
        /// manholes are the lower ends. H1, S1 and S2 stay unselected.
        /// </summary>
        [Fact]
        public void The_end_selection_selects_the_pipes_and_manholes_at_the_lower_ends_of_a_branched_sewer()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10);
                IFeature s2 = fixture.AddManhole("S2", 10, 0, 9);
                IFeature s3 = fixture.AddManhole("S3", 20, 10, 8);
                IFeature s4 = fixture.AddManhole("S4", 20, -10, 8);
                fixture.AddPipe("H1", s1, s2);
                IFeature h2 = fixture.AddPipe("H2", s2, s3);
                IFeature h3 = fixture.AddPipe("H3", s2, s4);

                ShowOnMap(fixture);
                Select(fixture, false, true);

                Assert.Equal(new[] { h2.OID, h3.OID }, Selected(fixture, "Pipe"));
                Assert.Equal(new[] { s3.OID, s4.OID }, Selected(fixture, "Manhole"));
            }
        }

        [Fact]
        public void A_pipe_whose_upper_manhole_is_missing_counts_as_an_upper_end()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10);
                IFeature s2 = fixture.AddManhole("S2", 10, 0, 9);
                IFeature s3 = fixture.AddManhole("S3", 20, 0, 8);
                IFeature h1 = fixture.AddPipe("H1", s1, s2);
                fixture.AddPipe("H2", s2, s3);
                // Deleting S1 after H1 was added leaves H1 without an upper manhole. H2 still
                // starts at S2, which H1 feeds, so only H1 counts as an upper end.
                s1.Delete();
                ShowOnMap(fixture);

                Select(fixture, true, false);

                Assert.Equal(new[] { h1.OID }, Selected(fixture, "Pipe"));
            }
        }
    }
}
