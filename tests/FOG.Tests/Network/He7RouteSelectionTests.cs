using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Fog.HystemExtran.Extension.Selection;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Network
{
    public class He7RouteSelectionTests
    {
        private static IGeometry Box(double x, double y)
        {
            var box = new EnvelopeClass();
            box.PutCoords(x - 1, y - 1, x + 1, y + 1);
            return box;
        }

        [Fact]
        public void Route_selection_steps_from_the_first_manhole_along_the_pipe_toward_the_click()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 12);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 11);
                IFeature s3 = fixture.AddManhole("S3", 30, 30, 10);
                IFeature s4 = fixture.AddManhole("S4", 30, -30, 10);
                IFeature h1 = fixture.AddPipe("H1", s1, s2);
                IFeature h2 = fixture.AddPipe("H2", s2, s3);
                fixture.AddPipe("H3", s2, s4);
                var route = new RouteFunctionality(fixture.Project);

                route.PerformStep(Box(0, 0), 0);
                int first = route.PerformStep(Box(20, 0), 0);
                // Beyond S2 the click lies up the H2 branch.
                int second = route.PerformStep(Box(32, 20), first);

                Assert.Equal(1, first);
                Assert.Equal(1, second);
                Assert.Equal(new[] { s1.OID, s2.OID, s3.OID }, Sorted(route.SelectedManholeOIDs));
                Assert.Equal(new[] { h1.OID, h2.OID }, Sorted(route.SelectedPipeOIDs));
                Assert.Equal(s3.OID, route.LastSelectedManholeOID);
                route.Dispose();
            }
        }

        private static int[] Sorted(int[] oids)
        {
            var copy = (int[])oids.Clone();
            System.Array.Sort(copy);
            return copy;
        }
    }
}
