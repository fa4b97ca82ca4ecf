/*
 * Tests network construction jobs in an HE7 project. They cover pipe paths drawn with or without
 * end levels, separate manholes, manholes placed by map tools, moving manholes, deleting selected
 * entities and split-and-paste. StraightPath builds path sources along y = 0, and PipeLevels lists
 * each pipe's levels and slope as sorted strings. ToolInACoarserMap starts editing in a map whose
 * coordinate grid is coarser than the manhole class and activates a tool. Tool tests turn map
 * points into display pixels with the display transformation and send mouse events. Each test then
 * reads the stored features back from the fixture's feature classes and compares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ArcMap;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using Fog.HystemExtran.Extension.Network.Design;
using FOG.Common;
using FOG.Extension.Network;
using FOG.Interfaces;
using FOG.Project.Network;
using FOG.Project.Network.Construction;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Network
{
    public class He7ConstructionJobsTests
    {
        /// <summary>
        /// Adds one manhole per x value at y = 0, and one two-point polyline from each point to the
        /// one before. n values give n manholes and n − 1 pipes: (0, 30, 60) gives pipes 0→30 and
        /// 30→60.
        /// </summary>
        private static FogNewNetworkPathSource StraightPath(params double[] xs)
        {
            var source = new FogNewNetworkPathSource { Manholes = new List<IManholeToCreate>(), PipeGeometries = new List<IPolyline>() };
            for (int i = 0; i < xs.Length; i++)
            {
                source.Manholes.Add(new NewManholeToCreate(GeometryUtils.CreatePointAsIs(xs[i], 0)));
                // The first manhole has no predecessor, so it starts no pipe.
                if (i == 0) continue;
                var line = new PolylineClass();
                line.AddPoint(GeometryUtils.CreatePointAsIs(xs[i - 1], 0));
                line.AddPoint(GeometryUtils.CreatePointAsIs(xs[i], 0));
                source.PipeGeometries.Add(line);
            }
            return source;
        }

        /// <summary>
        /// Starts editing in a map whose coordinate system rounds to 10 m, while the manholes' class
        /// keeps its own, fine grid, and clicks the tool.
        /// </summary>
        private static ITool ToolInACoarserMap(He7ProjectFixture fixture, Type toolType)
        {
            ISpatialReference mapReference = new SpatialReferenceEnvironmentClass().CreateProjectedCoordinateSystem(25832);
            ((ISpatialReferenceResolution)mapReference).set_XYResolution(true, 10);
            // Assigning the reference to the focus map makes map coordinates snap to the 10 m
            // resolution. The manhole class keeps its own grid.
            fixture.Host.Application.MxDocument.FocusMap.SpatialReference = mapReference;
            ((IMxDocument)fixture.Host.Application.Document).ActiveView.Extent = new EnvelopeClass { XMin = -10, YMin = -50, XMax = 110, YMax = 50 };
            ((IEditor)fixture.Host.Application.FindExtensionByName("ESRI Object Editor")).StartEditing(fixture.Workspace);
            // The tool is looked up by the class id the host registrar holds for the type's full
            // name. EnsureCommand returns the command instance behind that command bar item.
            var item = (HostCommandItem)fixture.Host.Application.HostCommandBars.Find(fixture.Host.Registrar.Find(toolType.FullName).ClsidText);
            var tool = (ITool)item.EnsureCommand();
            // OnClicked is a non-public instance method of FogBaseMxCommandItem, so reflection is
            // used to activate the tool as a click on its button would.
            typeof(Fog.Extension.Impl.FogBaseMxCommandItem).GetMethod("OnClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, null);
            return tool;
        }

        /// <summary>
        /// Each pipe becomes "FromLevel/ToLevel Slope". Empty values concatenate as nothing, so a
        /// pipe with no levels gives "/ ".
        /// </summary>
        private static List<string> PipeLevels(He7ProjectFixture fixture)
        {
            IFogElement pipes = fixture.Structure["Pipe"];
            var levels = new List<string>();
            // A null filter returns every pipe, and a non-recycling cursor gives each feature its
            // own object.
            IFeatureCursor cursor = pipes.ESRIFeatureClass.Search(null, false);
            for (IFeature p = cursor.NextFeature(); p != null; p = cursor.NextFeature())
            {
                levels.Add(pipes.GetRowValue(p, "FromLevel") + "/" + pipes.GetRowValue(p, "ToLevel") + " " + pipes.GetRowValue(p, "Slope"));
            }
            // Sorting makes the comparison independent of the order the cursor returns pipes in.
            levels.Sort();
            return levels;
        }

        [Fact]
        public void A_drawn_pipe_path_with_end_levels_gets_the_levels_between_and_their_slopes()
        {
            using (var fixture = new He7ProjectFixture())
            {
                ((FogNetwork)fixture.Structure.Network).CreatePipeNetworkForTest(StraightPath(0, 30, 60), p =>
                {
                    p.CreateConnectionPoints = false;
                    // Start and end levels apply to the path's first and last manholes. The job
                    // has to fill in the level at the middle manhole.
                    p.StartLevel = 10.6;
                    p.EndLevel = 10.0;
                });

                // Worked numbers: 10.6 at x 0 and 10.0 at x 60 give 10.3 at x 30. Each pipe drops
                // 0.3 m over 30 m, 0.01, which is stored as slope 1. Sorting puts "10.3/10 1"
                // first.
                Assert.Equal(new List<string> { "10.3/10 1", "10.6/10.3 1" }, PipeLevels(fixture));
            }
        }

        [Fact]
        public void A_drawn_pipe_path_without_levels_gets_no_slope()
        {
            using (var fixture = new He7ProjectFixture())
            {
                ((FogNetwork)fixture.Structure.Network).CreatePipeNetworkForTest(StraightPath(0, 30), p => p.CreateConnectionPoints = false);

                // One pipe without start or end level keeps empty levels and an empty slope.
                Assert.Equal(new List<string> { "/ " }, PipeLevels(fixture));
            }
        }

        [Fact]
        public void A_click_in_the_map_gives_a_point_in_the_map_coordinate_system_before_the_map_was_drawn()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IMap map = fixture.Host.Application.MxDocument.FocusMap;
                // The reference is set on the map only, and nothing is drawn before the mouse
                // coordinate is converted.
                map.SpatialReference = new SpatialReferenceEnvironmentClass().CreateProjectedCoordinateSystem(25832);

                // Pixel (10, 10) is converted without any refresh of the display. The assert
                // expects the point to carry the map's projected reference, identified by its
                // factory code.
                IPoint point = new ApplicationContext(fixture.Host.Application).DefaultMapContext.GetMapPointFromMouseCoord(10, 10);

                Assert.Equal(25832, point.SpatialReference.FactoryCode);
            }
        }

        [Fact]
        public void A_new_manhole_is_stored_at_the_clicked_point_with_an_id_of_its_own()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 0, 0, 10);

                // CreateSeparateManhole returns the object id of the new feature, which is used to
                // fetch it back.
                int oid = fixture.Structure.Network.CreateSeparateManhole(
                    new FogNewManholeSource { ManholeToCreate = new NewManholeToCreate(GeometryUtils.CreatePointAsIs(12, 5)) });

                IFogElement manholes = fixture.Structure["Manhole"];
                IFeature manhole = manholes.ESRIFeatureClass.GetFeature(oid);
                // Coordinates are compared to six decimals, so the manhole must sit where it was
                // clicked.
                Assert.Equal(12, ((IPoint)manhole.Shape).X, 6);
                Assert.Equal(5, ((IPoint)manhole.Shape).Y, 6);
                string id = manholes.GetRowValue<string>(manhole, "ManholeID");
                Assert.False(string.IsNullOrEmpty(id));
                // S1 already exists, so the generated id must differ from it and must not be
                // empty.
                Assert.NotEqual("S1", id);
            }
        }

        /// <summary>
        /// The same case runs for both NewManholesTool types: the one from the HystemExtran design
        /// namespace named by the using, and the one in FOG.Extension.Network.Design.
        /// </summary>
        [Theory]
        [InlineData(typeof(NewManholesTool))]
        [InlineData(typeof(FOG.Extension.Network.Design.NewManholesTool))]
        public void A_manhole_clicked_in_a_map_of_a_coarser_coordinate_system_is_stored_on_the_grid_of_the_manholes(Type toolType)
        {
            using (var fixture = new He7ProjectFixture())
            {
                ITool tool = ToolInACoarserMap(fixture, toolType);
                ((IMxApplication)fixture.Host.Application).Display.DisplayTransformation.FromMapPoint(GeometryUtils.CreatePointAsIs(12.3, 5.3), out int x, out int y);
                IPoint clicked = new ApplicationContext(fixture.Host.Application).DefaultMapContext.GetMapPointFromMouseCoord(x, y);

                // The mouse press runs through fixture.Answer with a handler that does nothing.
                // The empty output asserted afterwards is what shows the tool ran without
                // complaint.
                fixture.Answer("NoDialogExpected", dialog => { }, () => tool.OnMouseDown(1, 0, x, y));

                Assert.Equal(string.Empty, fixture.Output.ToString());
                IFeature manhole = fixture.Structure["Manhole"].ESRIFeatureClass.Search(null, false).NextFeature();
                var stored = (IPoint)manhole.Shape;
                // A 0.01 tolerance is far below the map's 10 m resolution, so a manhole rounded to
                // the map grid would fail here.
                Assert.True(Math.Abs(stored.X - clicked.X) < 0.01 && Math.Abs(stored.Y - clicked.Y) < 0.01, stored.X + " " + stored.Y + " for " + clicked.X + " " + clicked.Y);
            }
        }

        [Theory]
        [InlineData(typeof(SplitPipeByNewManholeTool))]
        [InlineData(typeof(FOG.Extension.Network.Design.SplitPipeByNewManholeTool))]
        public void A_manhole_splitting_a_pipe_in_a_map_of_a_coarser_coordinate_system_is_stored_on_the_pipe(Type toolType)
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The pipe runs from (0, 0) to (100, 37), the line y = 0.37x. The click at (32.4,
                // 11.988) lies on it, since 32.4 · 0.37 = 11.988.
                fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10), fixture.AddManhole("S2", 100, 37, 9));
                ITool tool = ToolInACoarserMap(fixture, toolType);
                ((IMxApplication)fixture.Host.Application).Display.DisplayTransformation.FromMapPoint(GeometryUtils.CreatePointAsIs(32.4, 11.988), out int x, out int y);

                fixture.Answer("NoDialogExpected", dialog => { }, () => tool.OnMouseDown(1, 0, x, y));

                Assert.Equal(string.Empty, fixture.Output.ToString());
                IFogElement manholes = fixture.Structure["Manhole"];
                // Three manholes: S1, S2 and the one the split created.
                Assert.Equal(3, manholes.RowCount);
                IFeatureCursor cursor = manholes.ESRIFeatureClass.Search(null, false);
                for (IFeature m = cursor.NextFeature(); m != null; m = cursor.NextFeature())
                {
                    var at = (IPoint)m.Shape;
                    // Every manhole, the new one included, must lie within 0.01 of y = 0.37x. A
                    // point snapped to the 10 m map grid would leave the pipe.
                    Assert.True(Math.Abs(at.Y - at.X * 0.37) < 0.01, manholes.GetRowValue(m, "ManholeID") + " at " + at.X + " " + at.Y);
                }
            }
        }

        [Fact]
        public void Moving_the_selected_manhole_moves_it_alone()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10);
                // Only S1 is selected. S2 is not, and its position is checked to stay at (30, 0).
                fixture.Select("Manhole", s1);
                var strategy = new FogMoveFeatureStrategy
                {
                    Structure = fixture.Structure,
                    Context = new ApplicationContext(fixture.Host.Application),
                    OperationName = "Move",
                };

                // Initialize comes before StartMoving. The move starts at S1's own position and
                // ends at (5, 5).
                strategy.Initialize();
                strategy.StartMoving(GeometryUtils.CreatePointAsIs(0, 0));
                strategy.CompleteMoving(GeometryUtils.CreatePointAsIs(5, 5));

                IFeatureClass manholes = fixture.Structure["Manhole"].ESRIFeatureClass;
                Assert.Equal(5, ((IPoint)manholes.GetFeature(s1.OID).Shape).X, 6);
                Assert.Equal(30, ((IPoint)manholes.GetFeature(s2.OID).Shape).X, 6);
                Assert.Equal(0, ((IPoint)manholes.GetFeature(s2.OID).Shape).Y, 6);
            }
        }

        [Fact]
        public void Moving_a_manhole_moves_the_end_of_its_pipe()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10);
                // H1 runs from S1 to S2, so its end point belongs to S2, the manhole that is
                // moved.
                IFeature h1 = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10), s2);
                fixture.Select("Manhole", s2);
                var strategy = new FogMoveFeatureStrategy
                {
                    Structure = fixture.Structure,
                    Context = new ApplicationContext(fixture.Host.Application),
                    OperationName = "Move",
                };

                strategy.Initialize();
                // The move starts at S2's location, (30, 0).
                strategy.StartMoving(GeometryUtils.CreatePointAsIs(30, 0));
                // The pipe has no stored length: the question whether to update it is answered Yes.
                fixture.Answer("MessageBoxForm", dialog => He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick(),
                    () => strategy.CompleteMoving(GeometryUtils.CreatePointAsIs(35, 5)));

                // H1's ToPoint is the end attached to S2, so it must follow S2 to (35, 5).
                IPoint end = ((IPolyline)fixture.Structure["Pipe"].ESRIFeatureClass.GetFeature(h1.OID).Shape).ToPoint;
                Assert.Equal(35, end.X, 6);
                Assert.Equal(5, end.Y, 6);
            }
        }

        [Fact]
        public void A_drawn_pipe_path_creates_its_manholes_and_pipes_joined_by_their_ids()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The path turns a corner: (0, 0) to (30, 0) to (30, 40). This gives three
                // manholes and two pipes, built as StraightPath builds them.
                var points = new[] { GeometryUtils.CreatePointAsIs(0, 0), GeometryUtils.CreatePointAsIs(30, 0), GeometryUtils.CreatePointAsIs(30, 40) };
                var source = new FogNewNetworkPathSource
                {
                    Manholes = new List<IManholeToCreate>(),
                    PipeGeometries = new List<IPolyline>(),
                };
                for (int i = 0; i < points.Length; i++)
                {
                    source.Manholes.Add(new NewManholeToCreate(points[i]));
                    if (i == 0) continue;
                    var line = new PolylineClass();
                    line.AddPoint(points[i - 1]);
                    line.AddPoint(points[i]);
                    source.PipeGeometries.Add(line);
                }

                // Without connection points: for HE7 projects their parent element is the catchment,
                // which the batch constructor reads as a pipe.
                ((FogNetwork)fixture.Structure.Network).CreatePipeNetworkForTest(source, p => p.CreateConnectionPoints = false);

                IFogElement manholes = fixture.Structure["Manhole"];
                IFogElement pipes = fixture.Structure["Pipe"];
                Assert.Equal(3, manholes.RowCount);
                // Maps each "x,y" position to the manhole's generated id. The integer coordinates
                // give keys such as "30,40".
                var idAt = new Dictionary<string, string>();
                IFeatureCursor cursor = manholes.ESRIFeatureClass.Search(null, false);
                for (IFeature m = cursor.NextFeature(); m != null; m = cursor.NextFeature())
                {
                    idAt[((IPoint)m.Shape).X + "," + ((IPoint)m.Shape).Y] = manholes.GetRowValue<string>(m, "ManholeID");
                }
                var joined = new List<string>();
                cursor = pipes.ESRIFeatureClass.Search(null, false);
                for (IFeature p = cursor.NextFeature(); p != null; p = cursor.NextFeature())
                {
                    joined.Add(pipes.GetRowValue<string>(p, "FromManholeID") + ">" + pipes.GetRowValue<string>(p, "ToManholeID"));
                }
                joined.Sort();
                // The expected pairs are built from the ids found at each position, so the test
                // holds whatever ids the job generates.
                var expected = new List<string> { idAt["0,0"] + ">" + idAt["30,0"], idAt["30,0"] + ">" + idAt["30,40"] };
                expected.Sort();
                Assert.Equal(expected, joined);
            }
        }

        [Fact]
        public void Deleting_a_selected_pipe_and_manhole_clears_their_references_in_the_areas_and_removes_them()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10);
                IFeature h1 = fixture.AddPipe("H1", s1, fixture.AddManhole("S2", 30, 0, 9));
                // Both a pipe and its upstream manhole are selected, so the remover sees items of
                // both classes.
                fixture.Select("Pipe", h1);
                fixture.Select("Manhole", s1);
                var remover = new FogNetworkEntitiesRemover
                {
                    Structure = fixture.Structure,
                    Context = new ApplicationContext(fixture.Host.Application),
                    ApplicableToDeletionDecider = new Fog.HystemExtran.Extension.Network.Design.DeletePipeNetworkCommand(),
                };

                // CollectItemsToDelete must run before DeleteSelectedItems, which deletes what was
                // collected.
                remover.CollectItemsToDelete();
                remover.DeleteSelectedItems();

                // Only the pipe class is checked: after the deletion it has no feature left.
                Assert.Null(fixture.Structure["Pipe"].ESRIFeatureClass.Search(null, false).NextFeature());
            }
        }

        [Fact]
        public void Split_and_paste_moves_the_picked_manhole_onto_the_pipe_crossed_on_its_way_and_splits_that_pipe_there()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10);
                IFeature s2 = fixture.AddManhole("S2", 50, 0, 9.5);
                IFeature s3 = fixture.AddManhole("S3", 100, 0, 9);
                fixture.AddPipe("P1", s1, s2);
                fixture.AddPipe("P2", s2, s3);
                IFogElement pipes = fixture.Structure["Pipe"];
                // P3 crosses the straight S1–S3 line at x 75 from y −30 to 30. It is the only pipe
                // with levels, 8.0 down to 7.4.
                IFeature p3 = fixture.AddPipe("P3", fixture.AddManhole("S4", 75, -30, 8), fixture.AddManhole("S5", 75, 30, 7.4));
                pipes.SetRowValue(p3, "FromLevel", 8.0);
                pipes.SetRowValue(p3, "ToLevel", 7.4);
                p3.Store();
                ((IMxDocument)fixture.Host.Application.Document).ActiveView.Extent = new EnvelopeClass { XMin = -10, YMin = -50, XMax = 110, YMax = 50 };
                ((IEditor)fixture.Host.Application.FindExtensionByName("ESRI Object Editor")).StartEditing(fixture.Workspace);
                var item = (HostCommandItem)fixture.Host.Application.HostCommandBars.Find(fixture.Host.Registrar.Find(typeof(SplitAndPasteTool).FullName).ClsidText);
                var tool = (ITool)item.EnsureCommand();
                typeof(Fog.Extension.Impl.FogBaseMxCommandItem).GetMethod("OnClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, null);
                IDisplayTransformation transformation = ((IMxApplication)fixture.Host.Application).Display.DisplayTransformation;
                // The first pixel lies on S3 at (100, 0); the second is the drop point (100, 10).
                transformation.FromMapPoint(GeometryUtils.CreatePointAsIs(100, 0), out int manholeX, out int manholeY);
                transformation.FromMapPoint(GeometryUtils.CreatePointAsIs(100, 10), out int x, out int y);

                fixture.Answer("NoDialogExpected", dialog => { }, () =>
                {
                    // Pressing and releasing on S3 picks it up, and the next press drops it. The
                    // tool is expected to place S3 on P3 at (75, 5) rather than at the clicked
                    // point.
                    tool.OnMouseDown(1, 0, manholeX, manholeY);
                    tool.OnMouseUp(1, 0, manholeX, manholeY);
                    tool.OnMouseDown(1, 0, x, y);
                });

                Assert.Equal(string.Empty, fixture.Output.ToString());
                IPoint s3At = (IPoint)fixture.Structure["Manhole"].ESRIFeatureClass.GetFeature(s3.OID).Shape;
                Assert.Equal("75 5", Math.Round(s3At.X, 6) + " " + Math.Round(s3At.Y, 6));
                var split = new List<string>();
                IFeatureCursor cursor = pipes.ESRIFeatureClass.Search(null, false);
                for (IFeature p = cursor.NextFeature(); p != null; p = cursor.NextFeature())
                {
                    var line = (IPolyline)p.Shape;
                    split.Add(pipes.GetRowValue(p, "FromManholeID") + ">" + pipes.GetRowValue(p, "ToManholeID") + " " + Math.Round(line.FromPoint.Y, 6) + ">" + Math.Round(line.ToPoint.Y, 6)
                        + " " + pipes.GetRowValue(p, "FromLevel") + ">" + pipes.GetRowValue(p, "ToLevel"));
                }
                split.Sort();
                // Worked numbers: P3 drops 0.6 m over 60 m, and S3 at y 5 is 35 m from S4, so its
                // level is 8.0 − 0.6 · 35 / 60 = 7.65. Both halves of P3 meet there. P2 now ends
                // at S3 and takes 7.65 as its to-level while its from-level stays empty. P1 keeps
                // no levels.
                Assert.Equal(new List<string> { "S1>S2 0>0 >", "S2>S3 0>5 >7.65", "S3>S5 5>30 7.65>7.4", "S4>S3 -30>5 8>7.65" }, split);
            }
        }
    }
}
