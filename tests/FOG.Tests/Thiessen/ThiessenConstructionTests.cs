/*
 * Tests the Thiessen construction on small hand-made shapes. The point builder splits a square
 * among gauges. The line builder splits catchments between connection lines, drops lines outside
 * or barely inside them, reassigns cut-off parts and stops on a cancel. Inputs are flat x,y lists
 * turned into NetTopologySuite geometries and wrapped as engine shapes. Results are unwrapped back
 * to NTS multipolygons so area, envelope and coverage can be checked.
 */
using System;
using System.Linq;
using NetTopologySuite.Geometries;
using Thiessen;
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using ThiessenGeometry;
using Xunit;

namespace FOG.Tests.Thiessen
{
    public class ThiessenConstructionTests
    {
        private static readonly GeometryFactory Nts = new GeometryFactory();

        /// <summary>
        /// Every access first replaces EngineGeometryFactory.Default with a new
        /// GeoApiGeometryFactory and then hands back the static GeoApiDefault, so each helper that
        /// goes through this property sets the engine default before it makes a shape.
        /// </summary>
        private static GeoApiGeometryFactory Engine
        {
            get
            {
                EngineGeometryFactory.Default = new GeoApiGeometryFactory();
                return GeoApiGeometryFactory.GeoApiDefault;
            }
        }

        /// <summary>
        /// Pairs the flat list as x,y and repeats the first coordinate at the end, because an NTS
        /// polygon ring must be closed. Area(0,0,100,0,100,100,0,100) gives five coordinates and a
        /// 100 by 100 square of area 10000, wrapped as a one-part multipolygon. An odd trailing
        /// value is dropped by the integer halving.
        /// </summary>
        private static IEnginePolygon Area(params double[] xy)
        {
            var coordinates = Enumerable.Range(0, xy.Length / 2).Select(i => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToList();
            coordinates.Add(coordinates[0]);
            return Engine.CreateEngineShape(Nts.CreateMultiPolygon(new[] { Nts.CreatePolygon(coordinates.ToArray()) }));
        }

        /// <summary>
        /// Uses the same pairing as Area but leaves the line open; results are keyed by the oid
        /// given here.
        /// </summary>
        private static InputLine Line(int oid, params double[] xy)
        {
            var coordinates = Enumerable.Range(0, xy.Length / 2).Select(i => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToArray();
            return new InputLine(oid, Engine.CreateEnginePolyline(Nts.CreateLineString(coordinates)));
        }

        /// <summary>
        /// Unwraps a result by oid to its NTS multipolygon; the cast assumes the builder's shapes
        /// are GeoApiPolygon.
        /// </summary>
        private static MultiPolygon Shape(IThiessenResultPolygonsCollection polygons, int oid)
        {
            return ((GeoApiPolygon)polygons[oid].Shape).InternalShape;
        }

        /// <summary>
        /// Covers, unlike Contains, also counts boundary points, so corners such as (0,0) can be
        /// asserted.
        /// </summary>
        private static bool Covers(MultiPolygon shape, double x, double y)
        {
            return shape.Covers(Nts.CreatePoint(new Coordinate(x, y)));
        }

        /// <summary>
        /// Gauges 7 and 8 share y=20, so their bisector is x=50 and polygon 7 ends there; the three
        /// parts must still add up to 10000.
        /// </summary>
        [Fact]
        public void Raingauge_points_split_the_area_into_the_polygons_of_the_nearest_gauge()
        {
            var points = new[] { new ThiessenPoint(Engine.CreateEnginePoint(20, 20), 7), new ThiessenPoint(Engine.CreateEnginePoint(80, 20), 8), new ThiessenPoint(Engine.CreateEnginePoint(50, 80), 9) };

            var polygons = new BoostThiessenPolygonBuilderForPoints(Area(0, 0, 100, 0, 100, 100, 0, 100), points, 1000d).BuildPolygons();

            Assert.Equal(new[] { 7, 8, 9 }, polygons.Oids);
            Assert.Equal(10000, polygons.Oids.Sum(oid => Shape(polygons, oid).Area), 3);
            Assert.True(Covers(Shape(polygons, 7), 0, 0));
            Assert.True(Covers(Shape(polygons, 8), 100, 0));
            Assert.True(Covers(Shape(polygons, 9), 50, 100));
            Assert.Equal(50, Shape(polygons, 7).EnvelopeInternal.MaxX, 3);
        }

        /// <summary>
        /// The second point lies 0.0001 from the first, and only oid 1 keeps a polygon.
        /// </summary>
        [Fact]
        public void Points_on_one_place_of_the_diagram_grid_give_one_polygon()
        {
            var points = new[] { new ThiessenPoint(Engine.CreateEnginePoint(20, 20), 1), new ThiessenPoint(Engine.CreateEnginePoint(20.0001, 20), 2), new ThiessenPoint(Engine.CreateEnginePoint(80, 80), 3) };

            var polygons = new BoostThiessenPolygonBuilderForPoints(Area(0, 0, 100, 0, 100, 100, 0, 100), points, 1000d).BuildPolygons();

            Assert.Equal(new[] { 1, 3 }, polygons.Oids);
        }

        /// <summary>
        /// Vertical lines at x=25 and x=75 have their midline at x=50, so each gets a 50 by 100
        /// half of area 5000.
        /// </summary>
        [Fact]
        public void Connection_lines_split_the_catchment_halfway_between_them()
        {
            var options = new ExtendedThiessenForLineConstructionOptions { Tolerance = 0.25 };
            var lines = new[] { Line(1, 25, 10, 25, 90), Line(2, 75, 10, 75, 90) };

            var builder = new ThiessenPolygonBuilderForLines(Area(0, 0, 100, 0, 100, 100, 0, 100), lines, options);
            var polygons = builder.BuildPolygons();

            Assert.Equal(2, polygons.PolygonCount);
            Assert.Equal(5000, Shape(polygons, 1).Area, 0);
            Assert.Equal(50, Shape(polygons, 1).EnvelopeInternal.MaxX, 1);
            Assert.True(Covers(Shape(polygons, 2), 99, 50));
            Assert.Empty(builder.ExcludedOids);
        }

        [Fact]
        public void Lines_outside_the_catchment_or_shorter_than_the_tolerance_inside_it_are_excluded()
        {
            var options = new ExtendedThiessenForLineConstructionOptions { Tolerance = 0.25 };
            var lines = new[] { Line(1, 25, 10, 25, 90), Line(2, 150, 10, 150, 90), Line(3, 99.9, 50, 120, 50), Line(4, 75, 10, 75, 90) };

            var builder = new ThiessenPolygonBuilderForLines(Area(0, 0, 100, 0, 100, 100, 0, 100), lines, options);
            var polygons = builder.BuildPolygons();

            Assert.Equal(new[] { 1, 4 }, polygons.Oids);
            Assert.Equal(new[] { 2, 3 }, builder.ExcludedOids.OrderBy(o => o));
        }

        /// <summary>
        /// With one line there is nothing to split against, so its polygon is the whole catchment
        /// of area 10000.
        /// </summary>
        [Fact]
        public void A_single_line_owns_the_whole_catchment()
        {
            var catchment = Area(0, 0, 100, 0, 100, 100, 0, 100);
            var builder = new ThiessenPolygonBuilderForLines(catchment, new[] { Line(5, 10, 10, 20, 20) }, new ExtendedThiessenForLineConstructionOptions { Tolerance = 0.25 });

            var polygons = builder.BuildPolygons();

            Assert.Equal(1, polygons.PolygonCount);
            Assert.Equal(10000, Shape(polygons, 5).Area, 3);
        }

        [Fact]
        public void Respliting_gives_a_part_cut_off_from_its_line_to_the_neighbour_it_borders()
        {
            // A U-shaped catchment: line 1 at the top of the left arm, line 2 at the bottom. The
            // top of the right arm is nearer to line 1 but is cut off from it by the gap of the U.
            var catchment = Area(0, 0, 100, 0, 100, 100, 80, 100, 80, 20, 20, 20, 20, 100, 0, 100);
            var options = new ExtendedThiessenForLineConstructionOptions { Tolerance = 0.25 };
            var builder = new ThiessenPolygonBuilderForLines(catchment, new[] { Line(1, 0, 90, 20, 90), Line(2, 45, 10, 55, 10) }, options);

            var built = builder.BuildPolygons();
            Assert.True(Covers(Shape(built, 1), 90, 95));
            Assert.Equal(2, Shape(built, 1).NumGeometries);

            // The generalized result is read back through PolygonCollection.
            builder.GeneralizeWithRespliting();
            var generalized = builder.PolygonCollection;

            Assert.Equal(1, Shape(generalized, 1).NumGeometries);
            Assert.True(Covers(Shape(generalized, 2), 90, 95));
            Assert.Empty(generalized.UnassignedPolygons);
            Assert.Equal(Shape(built, 1).Area + Shape(built, 2).Area, Shape(generalized, 1).Area + Shape(generalized, 2).Area, 3);
        }

        [Fact]
        public void A_line_ending_within_tolerance_of_another_meets_it_at_the_nearest_point()
        {
            var locator = new ThiessenLinesIntersectionLocator { Tolerance = 0.25 };
            var existing = new TestLine(Line(1, 0, 0, 100, 0).Shape);
            var touching = new TestLine(Line(2, 50, 0.1, 50, 50).Shape);
            var apart = new TestLine(Line(3, 60, 0.3, 60, 50).Shape);

            var meeting = locator.FindCrossingPoint(touching, existing).Single();

            Assert.Equal((50.0, 0.0), (meeting.X, meeting.Y));
            Assert.Empty(locator.FindCrossingPoint(apart, existing));
        }

        /// <summary>
        /// The main bar throws on its cancel check. The auxiliary bar must already hold the
        /// template filled with 0 and the line count 2, at position 0, and no collection may
        /// remain.
        /// </summary>
        [Fact]
        public void A_cancel_on_the_main_dialog_stops_the_construction_after_the_steps_were_announced()
        {
            var main = new RecordingProgressBar { CancelRequested = true };
            var auxiliary = new RecordingProgressBar();
            var options = new ExtendedThiessenForLineConstructionOptions
            {
                Tolerance = 0.25,
                ProgressDialogManager = main,
                AuxiliaryProgressBar = auxiliary,
                ProgressTemplateMessage = "Zone A: {0} of {1}"
            };
            var builder = new ThiessenPolygonBuilderForLines(Area(0, 0, 100, 0, 100, 100, 0, 100), new[] { Line(1, 25, 10, 25, 90), Line(2, 75, 10, 75, 90) }, options);

            Assert.Throws<OperationCanceledException>(() => builder.BuildPolygons());

            Assert.Null(builder.PolygonCollection);
            Assert.Equal(("Zone A: 0 of 2", 2.0), (auxiliary.Message, auxiliary.Maximum));
            Assert.Equal(0, auxiliary.Position);
        }

        /// <summary>
        /// Records the last message, maximum and position instead of drawing. Initialize resets the
        /// position while Update keeps it.
        /// </summary>
        private class RecordingProgressBar : IThiessenProgressBar
        {
            public bool CancelRequested { get; set; }

            public string Message { get; set; }

            public double Maximum { get; private set; }

            public double Position { get; private set; }

            public void ValidateCanceled()
            {
                if (CancelRequested)
                {
                    throw new OperationCanceledException();
                }
            }

            public void Initialize(string message, double max)
            {
                Message = message;
                Maximum = max;
                Position = 0;
            }

            public void Update(string message, double max)
            {
                Message = message;
                Maximum = max;
            }

            public void CoverRest()
            {
                Position = Maximum;
            }

            public void Hide()
            {
            }

            public void SetPosition(double position)
            {
                Position = position;
            }

            public void Step(double delta)
            {
                Position += delta;
            }

            public void Step()
            {
                Position++;
            }
        }

        /// <summary>
        /// Gives the intersection locator only a polyline, with no oid.
        /// </summary>
        private class TestLine : IThiessenLine
        {
            public TestLine(IEnginePolyline polyline)
            {
                Polyline = polyline;
            }

            public IEnginePolyline Polyline { get; }
        }
    }
}
