/*
 * Checks that shifting an arc edge and scaling a linear edge each return an edge of the same
 * concrete type with both endpoints transformed. For example, (1,2) shifted by (10,20) gives
 * (11,22), and (3,4) scaled by 2 gives (6,8).
 */
using Voronoi.Domain;
using Xunit;

namespace FOG.Tests.Voronoi
{
    public class VoronoiEdgeTests
    {
        [Fact]
        public void Shifting_and_scaling_keeps_the_kind_of_edge_and_moves_both_ends()
        {
            VoronoiEdge arc = new VoronoiArcEdge(new VoronoiPoint(1, 2), new VoronoiPoint(3, 4));
            VoronoiEdge line = new VoronoiLinearEdge(new VoronoiPoint(1, 2), new VoronoiPoint(3, 4));

            var shifted = arc.Add(new VoronoiPoint(10, 20));
            var scaled = line.Multiply(2);

            Assert.IsType<VoronoiArcEdge>(shifted);
            Assert.Equal((11.0, 22.0, 13.0, 24.0), (shifted.Start.X, shifted.Start.Y, shifted.End.X, shifted.End.Y));
            Assert.IsType<VoronoiLinearEdge>(scaled);
            Assert.Equal((2.0, 4.0, 6.0, 8.0), (scaled.Start.X, scaled.Start.Y, scaled.End.X, scaled.End.Y));
        }
    }
}
