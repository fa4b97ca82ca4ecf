/*
 * Checks the Douglas-Peucker reduction, which removes polyline vertices lying within a tolerance
 * of the simplified line and edits the point collection in place. A second overload takes a set of
 * points that must never be removed.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using Xunit;

namespace FOG.Tests.Common
{
    public class DouglasPeuckerTests
    {
        /// <summary>
        /// Reads the numbers as x,y pairs. Passing Type.Missing as both position arguments appends
        /// each point at the end.
        /// </summary>
        private static IPointCollection MakeLine(params double[] coordinates)
        {
            var points = (IPointCollection)new PolylineClass();
            object missing = System.Type.Missing;
            for (int i = 0; i < coordinates.Length; i += 2)
            {
                points.AddPoint(GeometryUtils.CreatePointAsIs(coordinates[i], coordinates[i + 1]), ref missing, ref missing);
            }
            return points;
        }

        [Fact]
        public void Simplification_drops_vertices_within_tolerance_and_keeps_the_rest()
        {
            // Traced: the chord from (0,0) to (4,0) keeps (3,5), which lies 5 away. On the chord
            // from (0,0) to (3,5), the point (2,0) lies about 1.71 away and stays. On the chord
            // from (0,0) to (2,0), the point (1,0.01) lies 0.01 away and goes. That leaves the X
            // values 0, 2, 3, 4.
            var line = MakeLine(0, 0, 1, 0.01, 2, 0, 3, 5, 4, 0);

            DouglasPeucker.DouglasPeuckerReduction(line, 0.1);

            Assert.Equal(4, line.PointCount);
            Assert.Equal(2, line.get_Point(1).X);
            Assert.Equal(3, line.get_Point(2).X);
        }

        [Fact]
        public void Conserved_points_stay_even_within_tolerance()
        {
            var line = MakeLine(0, 0, 1, 0.01, 2, 0);

            // The near-collinear point is in the conserved set, matched by its coordinates, so all
            // three points remain.
            DouglasPeucker.DouglasPeuckerReduction(line, 0.1, new HashSet<Point2D> { new Point2D(1, 0.01) });

            Assert.Equal(3, line.PointCount);
        }
    }
}
