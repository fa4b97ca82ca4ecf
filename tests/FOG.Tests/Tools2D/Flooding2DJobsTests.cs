/*
 * Runs the jobs behind the 2D menus of a project as xUnit tests, each on its own fixture that
 * Open2DProject builds and a using block disposes. A test first writes the features, tables,
 * rasters or result geodatabases the job reads. It then starts the job in one of three ways:
 * through a public method, through a non-public step called via Step, or by letting fixture.Answer
 * fill in the job's dialog. Finally it reads the stored features, selections, tables, raster
 * pixels or graph data back and compares them with values worked out from the input geometry. The
 * class has no fields, so tests share no state, and the static helpers only build input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Fog.HystemExtran.Extension._2DTools;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Division;
using FOG.Project.HystemExtran7.Design;
using FOG.Project.HystemExtran7.FOG2DTools;
using FOG.Project.HystemExtran7.FOG2DTools.ControlSections;
using FOG.Project.HystemExtran7.FOG2DTools.AutomaticAssignment;
using FOG.Project.HystemExtran7.FOG2DTools.ResultAnalysis;
using FOG.Project.HystemExtran7.FOG2DTools.ResultsAsRaster;
using FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing;
using FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents;
using FOG.Project.HystemExtran7.FOG2DTools.TopologyTools;
using FOG.Project.HystemExtran7.FOG2DTools.XMLSerialization;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.Network;
using FOG.Tests.Support;
using Xunit;
using InletGenerator = FOG.Project.HystemExtran7.FOG2DTools.InletGenerator.InletGenerator;
using TrenchTool = FOG.Project.HystemExtran7.FOG2DTools.TrenchTool.TrenchTool;
using InfiltrationSwaleTool = FOG.Project.HystemExtran7.FOG2DTools.InfiltrationSwaleTool.InfiltrationSwaleTool;

namespace FOG.Tests.Tools2D
{
    /// <summary>
    /// The jobs of the 2D menus (model, tools, simulation) on an open HystemExtran 7 project with
    /// its 2D elements, each run from the point behind its dialog where the command hands on.
    /// </summary>
    public class Flooding2DJobsTests
    {
        /// <summary>
        /// Builds a project fixture and adds the 2D elements to it, so every test starts with the
        /// 2D layers present. The caller owns the returned fixture and must dispose it.
        /// </summary>
        private static He7ProjectFixture Open2DProject()
        {
            var fixture = new He7ProjectFixture();
            Flooding2DElements.AddTo(fixture);
            return fixture;
        }

        /// <summary>
        /// Adds a manhole at (x, y) and flags it in Coupling2D as coupled to the 2D surface. The
        /// inlet assignment test uses this flag to set it apart from a plain manhole added with
        /// AddManhole. Outlet, storage and soakaway are set to zero and the network type to source
        /// network, all before one Store.
        /// </summary>
        private static IFeature CoupledManhole(He7ProjectFixture fixture, string id, double x, double y)
        {
            IFeature manhole = fixture.AddManhole(id, x, y, 10);
            IFogElement manholes = fixture.Structure["Manhole"];
            manholes.SetRowValue(manhole, "Coupling2D", 1.0);
            manholes.SetRowValue(manhole, "NetworkType", (int)ENetworkType.SourceNetwork);
            manholes.SetRowValue(manhole, "Outlet", 0.0);
            manholes.SetRowValue(manhole, "Storage", 0.0);
            manholes.SetRowValue(manhole, "Soakaway", 0.0);
            // Store persists all the row values set above in one write. Without it, later reads of
            // the feature class would not be guaranteed to see them.
            manhole.Store();
            return manhole;
        }

        /// <summary>
        /// Counts every feature of the class, because a null query filter matches all rows.
        /// </summary>
        private static int Count(IFeatureClass featureClass) => featureClass.FeatureCount(null);

        /// <summary>A step of a job behind its dialog, called with the values the dialog hands on.</summary>
        private static object Step(object job, string name, params object[] args)
        {
            // Looks up a non-public instance method by exact name. GetMethod throws
            // AmbiguousMatchException when the name is overloaded and returns null when nothing
            // matches; with null, the Invoke call fails with NullReferenceException. The result
            // comes back boxed as object, or null for a void step.
            try
            {
                return job.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(job, args);
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps any exception raised by the step in TargetInvocationException.
                // Rethrowing the inner exception with its own stack lets callers such as the
                // Assert.Throws<FogValidationException> below see the step's real exception type.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                // Throw never returns, but C# requires every path of a non-void method to end in
                // return or throw. This line is therefore never reached.
                throw;
            }
        }

        /// <summary>
        /// Builds a polyline from a flat list of coordinates read in pairs: Line(0, 0, 10, 0) gives
        /// one 10 m segment from (0,0) to (10,0). An odd count makes xy[i + 1] run past the end and
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static IPolyline Line(params double[] xy)
        {
            var points = new List<IPoint>();
            for (int i = 0; i < xy.Length; i += 2) points.Add(GeometryUtils.CreatePointAsIs(xy[i], xy[i + 1]));
            return GeometryUtils.CreatePolyline(points.ToArray());
        }

        /// <summary>
        /// S1 at (0,0) lies 90 m from the inlet at (90,0), while S2 at (100,0) lies only 10 m away.
        /// Expecting S1 therefore holds only if manholes not coupled to the surface are passed over
        /// rather than the nearest one taken.
        /// </summary>
        [Fact]
        public void Inlets_are_assigned_to_the_closest_manhole_coupled_to_the_2D_model()
        {
            using (var fixture = Open2DProject())
            {
                CoupledManhole(fixture, "S1", 0, 0);
                // Closer to the inlet, but not coupled to the surface.
                fixture.AddManhole("S2", 100, 0, 10);
                IFeature inlet = Flooding2DElements.Add(fixture, "Inlets", GeometryUtils.CreatePointAsIs(90, 0), ("InletID", "E1"));

                new InletAssigner(fixture.Structure).AssignInletsToClosestManhole(false, true, new DummyProgressBar());

                IFogElement inlets = fixture.Structure["Inlets"];
                // The inlet is fetched again by OID from the feature class, so the value checked
                // is the stored one rather than the one on the IFeature held since its creation.
                Assert.Equal("S1", inlets.GetRowValue(inlets.ESRIFeatureClass.GetFeature(inlet.OID), "ManholeConnection"));
            }
        }

        /// <summary>
        /// The boundary square starts at (0,0) with side 50. S1 at (10,10) lies inside it and S2 at
        /// (80,10) outside, so the manhole layer's selection must hold exactly S1's OID.
        /// </summary>
        [Fact]
        public void Manholes_inside_the_model_boundary_are_selected()
        {
            using (var fixture = Open2DProject())
            {
                Flooding2DElements.Add(fixture, "Boundaries", Flooding2DElements.Square(0, 0, 50), ("BoundaryID", "B1"));
                IFeature inside = fixture.AddManhole("S1", 10, 10, 10);
                fixture.AddManhole("S2", 80, 10, 10);

                new MyTopologyToolbox(fixture.Structure).SelectFeaturesInsideModelBoundary("Manhole", false, 0, new DummyProgressBar());

                // The job reports its result as the selection set of the manhole layer, not as
                // changed rows, which is why the check reads that selection.
                var selection = ((IFeatureSelection)fixture.Structure["Manhole"].ESRIFeatureLayer).SelectionSet;
                Assert.Equal(1, selection.Count);
                // IEnumIDs.Next yields the first selected OID; with Count already shown to be 1,
                // it is the only one.
                IEnumIDs ids = selection.IDs;
                Assert.Equal(inside.OID, ids.Next());
            }
        }

        /// <summary>
        /// The creator returns the OID of the stored feature. Reading the feature back checks its X
        /// coordinate of 5 to six decimal places and that an InletID was filled in even though none
        /// was given.
        /// </summary>
        [Fact]
        public void A_click_of_the_inlet_tool_stores_a_new_inlet_with_its_own_id()
        {
            using (var fixture = Open2DProject())
            {
                IFogElement inlets = fixture.Structure["Inlets"];

                int oid = new SimplePointCreator(inlets, "New inlet").Create(GeometryUtils.CreatePointAsIs(5, 7));

                IFeature created = inlets.ESRIFeatureClass.GetFeature(oid);
                Assert.Equal(5, ((IPoint)created.Shape).X, 6);
                Assert.False(string.IsNullOrEmpty((string)inlets.GetRowValue(created, "InletID")));
            }
        }

        /// <summary>
        /// Both manhole S1 and inlet E1 are selected, yet only E1 may go, because the remover
        /// deletes only what its deletion decider, DeleteSelectedInletsCommand, accepts. E2 hangs
        /// on the same manhole but is not selected, so it stays.
        /// </summary>
        [Fact]
        public void Deleting_selected_inlets_removes_only_the_selected_inlets()
        {
            using (var fixture = Open2DProject())
            {
                IFeature manhole = fixture.AddManhole("S1", 0, 0, 10);
                IFeature inlet = Flooding2DElements.Add(fixture, "Inlets", GeometryUtils.CreatePointAsIs(3, 0), ("InletID", "E1"), ("ManholeConnection", "S1"));
                IFeature kept = Flooding2DElements.Add(fixture, "Inlets", GeometryUtils.CreatePointAsIs(6, 0), ("InletID", "E2"), ("ManholeConnection", "S1"));
                fixture.Select("Manhole", manhole);
                fixture.Select("Inlets", inlet);
                var remover = new FogNetworkEntitiesRemover
                {
                    Structure = fixture.Structure,
                    Context = new ApplicationContext(fixture.Host.Application),
                    ApplicableToDeletionDecider = new DeleteSelectedInletsCommand(),
                };

                remover.CollectItemsToDelete();
                remover.DeleteSelectedItems();

                // Assert.Single fails unless exactly one inlet remains, and that inlet's OID must
                // be E2's.
                Assert.Equal(kept.OID, Assert.Single(fixture.Features("Inlets")).OID);
                // The manhole count stays at 1, showing that the selected manhole was not removed
                // together with its inlet.
                Assert.Equal(1, Count(fixture.Structure["Manhole"].ESRIFeatureClass));
            }
        }

        /// <summary>
        /// The writer stores one series under key 7, holding the values 0 to 12, in the 2D
        /// workspace as Storm.2dr, and the table creator reads that file back by the name Storm.
        /// The expected result is one row whose ID is 7 and whose column R11 holds the value at
        /// index 11, that is 11.0.
        /// </summary>
        [Fact]
        public void A_rain_series_file_of_the_2D_model_becomes_a_table_of_twelve_intervals()
        {
            using (var fixture = Open2DProject())
            {
                var values = new Dictionary<int, double[]> { { 7, new double[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 } } };
                using (var stream = File.Create(Path.Combine(fixture.Project.GetWorkspace2D(), "Storm.2dr")))
                {
                    // Leaving the using block closes the stream, so the file is fully written
                    // before the step reads it.
                    new RainSeries2DWriter().WriteToStream(values, new Dictionary<string, double[]>(), "guid", stream);
                }
                string gdb = Path.Combine(fixture.ProjectFolder, "Rain.gdb");
                // The target geodatabase must exist before the step runs, since the step opens it
                // by path and adds the table Rain to it.
                GdbUtils.CreateWorkspace(gdb);

                // The dialog hands the file name, the geodatabase and the table name on to this step.
                typeof(GalmevikRainSeriesTableCreator).GetMethod("CreateTable", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new GalmevikRainSeriesTableCreator(fixture.Structure), new object[] { "Storm", gdb, "Rain" });

                // The table is opened from a freshly opened workspace on the same path, so the
                // check reads what the step actually stored.
                ITable table = ((IFeatureWorkspace)GdbUtils.OpenWorkspaceFromFile(gdb)).OpenTable("Rain");
                Assert.Equal(1, table.RowCount(null));
                ICursor cursor = table.Search(null, false);
                IRow row = cursor.NextRow();
                Assert.Equal(7, Convert.ToInt32(row.get_Value(table.FindField("ID"))));
                Assert.Equal(11.0, Convert.ToDouble(row.get_Value(table.FindField("R11"))));
            }
        }

        /// <summary>
        /// A 2 x 2 raster with 10 m cells at origin (0,0) has a 20 x 20 m extent. The single
        /// topology polygon with ID 7 covers exactly that extent, so each piece of the intersection
        /// carries ID 7 and a rain value of 5.
        /// </summary>
        [Fact]
        public void The_intersection_of_the_model_cells_with_a_rain_raster_carries_the_cell_id_and_the_rain_value()
        {
            using (var fixture = Open2DProject())
            {
                // The raster and the new feature class take the spatial reference of the Measures
                // element, so the overlay works in one coordinate system.
                ISpatialReference spatialReference = fixture.Structure["Measures"].ESRISpatialReference;
                string gdb = Path.Combine(fixture.ProjectFolder, "Oak.gdb");
                GdbUtils.CreateWorkspace(gdb);
                // 2 x 2 cells of 10 m, each with a rain value of 5.
                IRasterDataset dataset = ((IRasterWorkspace2)GdbUtils.OpenGeodatabaseBasedRaterWorkspace(gdb)).CreateRasterDataset(
                    "oak05", "GRID", GeometryUtils.CreatePointAsIs(0, 0), 2, 2, 10, 10, 1, rstPixelType.PT_LONG, spatialReference, true);
                IRaster raster = ((IRasterDataset2)dataset).CreateFullRaster();
                var size = new PntClass();
                // A pixel block of 2 x 2 covers the whole raster, so one write fills every cell.
                size.SetCoords(2, 2);
                var block = (IPixelBlock3)raster.CreatePixelBlock(size);
                // Band 0 receives an int array that matches the PT_LONG pixel type given when the
                // dataset was created.
                block.set_PixelData(0, new[,] { { 5, 5 }, { 5, 5 } });
                ((IRasterEdit)raster).Write(new PntClass(), block);
                ((IRasterEdit)raster).Refresh();
                var fields = new List<IField> { GdbUtils.CreateField("ID", "ID", esriFieldType.esriFieldTypeInteger) };
                IFeatureClass topo = GdbUtils.CreateFeatureClass(fixture.Structure.Workspace, "Topo", esriGeometryType.esriGeometryPolygon, spatialReference, fields);
                IFeature cell = topo.CreateFeature();
                // The cell's shape is the raster's extent, so the cell and the whole raster
                // coincide.
                cell.Shape = GeometryUtils.CreateRectanglePolygon(((IRasterProps)raster).Extent);
                cell.set_Value(topo.FindField("ID"), 7);
                cell.Store();
                // Converts the raster into polygons; the gridcode field checked below comes from
                // this conversion.
                IFeatureClass rain = new RasterFeatureClassProvider().CreateRasterFeatureClass(dataset, "oak05", new DummyProgressBar());

                // The step of the rain series calculation whose pieces are then summed by cell id and rain value.
                var intersection = (IFeatureClass)Step(new RainSeriesCalculator(), "CreateIntersectedFeatureClass", topo, rain, new DummyProgressBar());

                // Only the first piece is checked. Because all raster cells hold 5 and the only
                // cell has ID 7, any piece would give the same pair of values.
                IFeature piece = intersection.Search(null, false).NextFeature();
                Assert.Equal(7, Convert.ToInt32(piece.get_Value(intersection.FindField("ID"))));
                Assert.Equal(5, Convert.ToInt32(piece.get_Value(intersection.FindField("gridcode"))));
            }
        }

        /// <summary>
        /// The export is checked in two ways: the breakline's name L1 must appear in the text, and
        /// the file must parse as XML whose root element is FeatureClass.
        /// </summary>
        [Fact]
        public void A_feature_class_is_exported_as_xml_with_its_features()
        {
            using (var fixture = Open2DProject())
            {
                Flooding2DElements.Add(fixture, "Breaklines",
                    GeometryUtils.CreatePolyline(new[] { GeometryUtils.CreatePointAsIs(0, 0), GeometryUtils.CreatePointAsIs(10, 0) }), ("Name", "L1"));
                string file = Path.Combine(fixture.ProjectFolder, "Breaklines.xml");

                FeatureClassToXmlExporter.StoreToFile(fixture.Structure["Breaklines"].ESRIFeatureClass, file);

                string xml = File.ReadAllText(file);
                Assert.Contains("L1", xml);
                // XDocument.Load throws if the file is not well-formed XML, so this line also
                // checks that the whole file parses.
                Assert.StartsWith("<FeatureClass", System.Xml.Linq.XDocument.Load(file).Root.ToString());
            }
        }
    

        /// <summary>
        /// The boundary spans -5 to 25 on both axes, and the building spans x 5 to 15 and y -5 to
        /// 5. The 40 m square of the measure has a 160 m outline, and at a 10 m spacing that
        /// outline gives 16 points.
        /// </summary>
        [Fact]
        public void Inlets_are_generated_along_the_outline_inside_the_boundary_and_outside_buildings()
        {
            using (var fixture = Open2DProject())
            {
                Flooding2DElements.Add(fixture, "Boundaries", Flooding2DElements.Square(-5, -5, 30), ("BoundaryID", "B1"));
                Flooding2DElements.Add(fixture, "Buildings", Flooding2DElements.Square(5, -5, 10), ("Name", "H1"));
                // The outline the inlets follow (a road area), 160 m long: one inlet every 10 m.
                Flooding2DElements.Add(fixture, "Measures", Flooding2DElements.Square(0, 0, 40), ("MeasureID", "M1"));
                var generator = new InletGenerator(fixture.Structure);

                // Each step's output is the next step's input: first all points along the outlines
                // at a 10 m spacing, then the points that pass the boundary and building checks,
                // then the stored inlets.
                var all = (List<IPoint>)Step(generator, "GetInletCoordinatesFromReferenceLayer", fixture.Structure["Measures"].ESRIFeatureLayer, 10.0, false, new DummyProgressBar());
                var valid = (List<IPoint>)Step(generator, "GetValidCoordinates", all, new DummyProgressBar());
                Step(generator, "CreateInlets", valid, new DummyProgressBar());

                // Checking the raw point count before filtering tells a wrong spacing apart from a
                // wrong filter.
                Assert.Equal(16, all.Count);
                // (0,0), (20,0), (0,10), (0,20) lie in the boundary; (10,0) lies in the building.
                Assert.Equal(4, Count(fixture.Structure["Inlets"].ESRIFeatureClass));
            }
        }

        /// <summary>
        /// The middle vertex (10, 0.05) lies 0.05 m off the straight line from (0,0) to (20,0),
        /// which is under the 0.5 passed in, so it is dropped. The corner at (20,0) turns 90
        /// degrees toward (20,10) and stays, leaving 3 of the 4 vertices.
        /// </summary>
        [Fact]
        public void Simplifying_breaklines_drops_the_vertices_within_the_generalization_length()
        {
            using (var fixture = Open2DProject())
            {
                IFeature line = Flooding2DElements.Add(fixture, "Breaklines", Line(0, 0, 10, 0.05, 20, 0, 20, 10), ("Name", "L1"));

                new SimplifyTool(fixture.Structure).SimplifyFeatureLayer(fixture.Structure["Breaklines"].ESRIFeatureLayer, 0.5, false, new DummyProgressBar());

                // The shape is read back under the original OID, so the simplified geometry must
                // have been stored on the existing feature.
                var simplified = (IPointCollection)fixture.Structure["Breaklines"].ESRIFeatureClass.GetFeature(line.OID).Shape;
                Assert.Equal(3, simplified.PointCount);
            }
        }

        /// <summary>
        /// The boundary spans 0 to 50. L1 runs from x -20 to 30 at y 10, so it keeps its part from
        /// 0 to 30, 30 m long, along with its name. L2 from x 60 to 80 lies wholly outside and is
        /// deleted, leaving one feature.
        /// </summary>
        [Fact]
        public void Clipping_to_the_model_boundary_keeps_only_the_parts_inside()
        {
            using (var fixture = Open2DProject())
            {
                IFeature boundary = Flooding2DElements.Add(fixture, "Boundaries", Flooding2DElements.Square(0, 0, 50), ("BoundaryID", "B1"));
                Flooding2DElements.Add(fixture, "Breaklines", Line(-20, 10, 30, 10), ("Name", "L1"));
                Flooding2DElements.Add(fixture, "Breaklines", Line(60, 0, 80, 0), ("Name", "L2"));

                new MyTopologyToolbox(fixture.Structure).ClipElementToFeatureClass(fixture.Structure["Breaklines"],
                    fixture.Structure["Boundaries"].ESRIFeatureClass, true, new DummyProgressBar());

                IFeatureClass breaklines = fixture.Structure["Breaklines"].ESRIFeatureClass;
                Assert.Equal(1, Count(breaklines));
                IFeature clipped = breaklines.Search(null, false).NextFeature();
                Assert.Equal(30, ((IPolyline)clipped.Shape).Length, 6);
                Assert.Equal("L1", fixture.Structure["Breaklines"].GetRowValue(clipped, "Name"));
            }
        }

        /// <summary>
        /// A 100 m square is fully closed by an inward buffer of 50 m from each side, so 60 m
        /// leaves nothing. The job must then write the error resource to the output and leave the
        /// breakline L1 in place.
        /// </summary>
        [Fact]
        public void Clipping_to_a_boundary_that_the_inward_buffer_makes_vanish_says_so_and_deletes_nothing()
        {
            using (var fixture = Open2DProject())
            {
                Flooding2DElements.Add(fixture, "Boundaries", Flooding2DElements.Square(0, 0, 100), ("BoundaryID", "B1"));
                Flooding2DElements.Add(fixture, "Breaklines", Line(10, 10, 90, 10), ("Name", "L1"));

                fixture.Answer("ClipToModelBoundaryForm", dialog =>
                {
                    foreach (var box in He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.CheckBox>().Where(c => c.Name == "chkBreaklines" || c.Name == "chkDistance"))
                    {
                        box.Checked = true;
                    }
                    // The dialog has a single numeric control. Single throws if there are more or
                    // fewer, which fails the test before the job runs.
                    He7ProjectFixture.Controls(dialog).OfType<FogNumericControl>().Single().Value = 60D;
                    He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.Button>().Single(b => b.Name == "btnOk").PerformClick();
                }, new MyTopologyToolbox(fixture.Structure).ClipElementsToModelBoundary);

                Assert.Equal(1, Count(fixture.Structure["Breaklines"].ESRIFeatureClass));
                // The fixture's Output collects the text the job writes, and the error resource
                // must appear in it.
                Assert.Contains(FOG.Project.HystemExtran7.Properties.Resources.ERROR_NO_CLIP_FEATURES_REMAIN, fixture.Output.ToString());
            }
        }

        /// <summary>
        /// L1 ends at x 50 and L2 starts at x 50.2, a 0.2 m gap under the 0.5 tolerance entered in
        /// the dialog. After cleaning, L1's end and L2's start must therefore meet to six decimal
        /// places.
        /// </summary>
        [Fact]
        public void Cleaning_the_breakline_topology_joins_line_ends_within_the_tolerance()
        {
            using (var fixture = Open2DProject())
            {
                IFeature first = Flooding2DElements.Add(fixture, "Breaklines", Line(0, 0, 50, 0), ("Name", "L1"));
                IFeature second = Flooding2DElements.Add(fixture, "Breaklines", Line(50.2, 0, 100, 0), ("Name", "L2"));

                fixture.Answer("RemoveBreaklinesCloseToBuildingsForm", dialog =>
                {
                    // The dialog's only NumericUpDown takes its value as a decimal, hence 0.5M.
                    He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.NumericUpDown>().Single().Value = 0.5M;
                    He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.Button>().Single(b => b.Text == "OK").PerformClick();
                }, new CleanBreaklineTopologyTool(fixture.Structure).CleanBreaklineTopology);

                IFeatureClass breaklines = fixture.Structure["Breaklines"].ESRIFeatureClass;
                // Either line may have been moved. The check needs only the two points to
                // coincide, not where they end up.
                IPoint end = ((IPolyline)breaklines.GetFeature(first.OID).Shape).ToPoint;
                IPoint start = ((IPolyline)breaklines.GetFeature(second.OID).Shape).FromPoint;
                Assert.Equal(end.X, start.X, 6);
                Assert.Equal(end.Y, start.Y, 6);
            }
        }

        /// <summary>
        /// The building spans x 40 to 60 and y -10 to 10, so a 5 m distance cuts the band from x 35
        /// to 65 out of the line running along y 0.
        /// </summary>
        [Fact]
        public void Breaklines_within_the_distance_of_buildings_are_cut_away()
        {
            using (var fixture = Open2DProject())
            {
                Flooding2DElements.Add(fixture, "Buildings", Flooding2DElements.Square(40, -10, 20), ("Name", "H1"));
                Flooding2DElements.Add(fixture, "Breaklines", Line(0, 0, 100, 0, 100, 20), ("Name", "L1"));

                // The step takes the name of the element to measure against, the distance and a
                // progress bar.
                Step(new RemoveBreaklinesCloseToBuildingsTool(fixture.Structure), "RemoveBreaklinesCloseTo", "Buildings", 5.0, new DummyProgressBar());

                // The line through the building leaves two parts (35 m and 35 + 20 m), with their own names.
                IFogElement breaklines = fixture.Structure["Breaklines"];
                var names = new List<string>();
                double length = 0;
                IFeatureCursor cursor = breaklines.ESRIFeatureClass.Search(null, false);
                for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                {
                    names.Add((string)breaklines.GetRowValue(f, "Name"));
                    length += ((IPolyline)f.Shape).Length;
                }
                // The names are only checked for being different; which piece keeps L1 is not
                // checked.
                Assert.Equal(2, names.Count);
                Assert.NotEqual(names[0], names[1]);
                // The 35 m and 55 m pieces add up to 90 m; the 30 m inside the band is gone.
                Assert.Equal(90, length, 6);
            }
        }
    

        /// <summary>
        /// The two 2 x 2 m cells lie side by side and cover x 0 to 4 and y 0 to 2. At cell size 1
        /// the raster therefore has 4 columns and 2 rows: pixel column 0 falls in the first cell,
        /// holding 1.5, and column 3 in the second, holding 2.5.
        /// </summary>
        [Fact]
        public void The_maximum_water_level_of_a_result_is_loaded_as_a_raster_in_the_cell_size_asked_for_and_reused_when_loaded_again()
        {
            using (var fixture = Open2DProject())
            {
                // The simulation's result: the decimated triangles of the model with their maximum water level.
                string resultGdb = Path.Combine(fixture.Project.GetWorkspace2D(), "Storm.result", "Result2D.gdb");
                // The result geodatabase is placed under the 2D workspace as
                // Storm.result/Result2D.gdb, with its cells in Topo_decimated. This is where the
                // loader reads the result named Storm.
                IFeatureClass topo = GdbUtils.CreateFeatureClass(GdbUtils.CreateWorkspace(resultGdb), "Topo_decimated",
                    esriGeometryType.esriGeometryPolygon, null, new List<IField> { GdbUtils.CreateField("WLevelMax", "WLevelMax") });
                foreach (var cell in new[] { (0.0, 1.5), (2.0, 2.5) })
                {
                    IFeature feature = topo.CreateFeature();
                    feature.Shape = Flooding2DElements.Square(cell.Item1, 0, 2);
                    feature.set_Value(topo.FindField("WLevelMax"), cell.Item2);
                    feature.Store();
                }
                ResultLoadingParameters parameters;
                // The form is opened only to take its legend mapping and is disposed straight
                // away; the parameters keep the mapping.
                using (var form = new LoadResultShapefileForm(fixture.Project, "Storm"))
                {
                    parameters = new ResultLoadingParameters { ResultName = "Storm", ColorMapping = form.LegendMapping, RasterCellSize = 1 };
                }

                // Loaded twice: the second load finds the raster the first one wrote.
                new ResultAsRasterLoader(fixture.Structure).GetResultAsRasterLayer(parameters, "WLevelMax", new DummyProgressBar());
                // The layer name joins the field name and the cell size in metres: WLevelMax_1m.
                IRasterLayer layer = new ResultAsRasterLoader(fixture.Structure).GetResultAsRasterLayer(parameters, "WLevelMax", new DummyProgressBar());

                Assert.Equal("WLevelMax_1m", layer.Name);
                Assert.Equal(4, layer.ColumnCount);
                Assert.Equal(2, layer.RowCount);
                // GetPixelValue takes band, column and row in that order, so (0, 3, 1) reads band
                // 0 at column 3, row 1.
                Assert.Equal(1.5, Convert.ToDouble(((IRaster2)layer.Raster).GetPixelValue(0, 0, 0)), 6);
                Assert.Equal(2.5, Convert.ToDouble(((IRaster2)layer.Raster).GetPixelValue(0, 3, 1)), 6);
            }
        }
    

        /// <summary>
        /// Model and result each have two 10 m cells: x 0 to 10 at z 100 and x 10 to 20 at z 101,
        /// with 0.5 and 0.25 in WLevelMax. The section from (2,5) to (18,5) crosses both cells and
        /// yields four profile rows. WL is z plus the value: 100.5 in the first cell and 101.25 in
        /// the second.
        /// </summary>
        [Fact]
        public void Show_results_of_a_terrain_section_draws_the_terrain_of_the_model_and_the_water_levels_of_the_result()
        {
            using (var fixture = Open2DProject())
            using (ArcMap.HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
            {
                // The model's terrain cells with their level, and the result's with the maximum water depth.
                foreach (var gdb in new[] { ("M0.model", "Model2D.gdb", "Topo"), ("R1.result", "Result2D.gdb", "Topo_decimated") })
                {
                    // Each folder gets its own geodatabase: M0.model/Model2D.gdb with Topo, and
                    // R1.result/Result2D.gdb with Topo_decimated. The workflow below is called
                    // with the names M0 and R1, and both classes carry z and WLevelMax.
                    IFeatureClass cells = GdbUtils.CreateFeatureClass(GdbUtils.CreateWorkspace(Path.Combine(fixture.Project.GetWorkspace2D(), gdb.Item1, gdb.Item2)),
                        gdb.Item3, esriGeometryType.esriGeometryPolygon, null, new List<IField> { GdbUtils.CreateField("z", "z"), GdbUtils.CreateField("WLevelMax", "WLevelMax") });
                    foreach (var cell in new[] { (0.0, 100.0, 0.5), (10.0, 101.0, 0.25) })
                    {
                        IFeature feature = cells.CreateFeature();
                        feature.Shape = Flooding2DElements.Square(cell.Item1, 0, 10);
                        feature.set_Value(cells.FindField("z"), cell.Item2);
                        feature.set_Value(cells.FindField("WLevelMax"), cell.Item3);
                        feature.Store();
                    }
                }
                Flooding2DElements.Add(fixture, "TerrainSections", Line(2, 5, 18, 5), ("TerrainSectionID", "TS1"));

                // As Show results of the terrain section's object info hands its choices on.
                new FOG.Project.HystemExtran7.FOG2DTools.ResultDiagrams.TerrainSectionResultViewing.TerrainSectionResultViewingWorkflow(fixture.Structure)
                    .ShowResultForTerrainSection("TS1", "M0", "R1", true);

                // The workflow adds a data graph to the document; the newest graph, at index
                // DataGraphCount - 1, is taken as its output.
                var graphs = (IDataGraphCollection)fixture.Host.Application.Document;
                var graph = (IDataGraphT)graphs.get_DataGraph(graphs.DataGraphCount - 1);
                // The source data of series 0 is a table whose rows are read in cursor order,
                // which the assertions take as the order along the section.
                var profile = (ITable)graph.get_Series(0).SourceData;
                var rows = new List<IRow>();
                ICursor cursor = profile.Search(null, false);
                for (IRow row = cursor.NextRow(); row != null; row = cursor.NextRow()) rows.Add(row);
                Assert.Equal(new[] { 100.0, 100.0, 101.0, 101.0 }, rows.Select(r => Convert.ToDouble(r.get_Value(profile.FindField("z")))));
                Assert.Equal(new[] { 100.5, 100.5, 101.25, 101.25 }, rows.Select(r => Convert.ToDouble(r.get_Value(profile.FindField("WL")))));
            }
        }


        /// <summary>
        /// G1 covers 10 x 10 m from (0,0). H1 covers x 0 to 6 of it, which is 60 m², and H2,
        /// starting at x 6 with side 14, covers x 6 to 10, which is 40 m². H1 therefore wins on
        /// overlap even though H2's own area of 196 m² is larger.
        /// </summary>
        [Fact]
        public void A_building_is_assigned_to_the_2D_building_it_overlaps_most()
        {
            using (var fixture = Open2DProject())
            {
                IFeature building = Flooding2DElements.Add(fixture, "Building", Flooding2DElements.Square(0, 0, 10), ("Name", "G1"), ("RunoffGeneration2D", 1.0));
                var larger = new PolygonClass();
                foreach (var xy in new[] { (0, 0), (6, 0), (6, 10), (0, 10) }) larger.AddPoint(GeometryUtils.CreatePointAsIs(xy.Item1, xy.Item2));
                larger.Close();
                Flooding2DElements.Add(fixture, "Buildings", larger, ("Name", "H1"));
                Flooding2DElements.Add(fixture, "Buildings", Flooding2DElements.Square(6, 0, 14), ("Name", "H2"));

                // The result is written to G1's Runoff2DToBuilding field as the name of the chosen
                // 2D building.
                Step(new BuildingTo2DBuildingAssigner(fixture.Structure), "DoAssignUnsafe", false, true, new DummyProgressBar());

                IFogElement buildings = fixture.Structure["Building"];
                Assert.Equal("H1", buildings.GetRowValue(buildings.ESRIFeatureClass.GetFeature(building.OID), "Runoff2DToBuilding"));
            }
        }
    

        /// <summary>
        /// H1 spans x 0 to 10 and H2 x 10.5 to 20.5, a 0.5 m gap under the 2 m distance, so the two
        /// merge. H3 at x 40 stays apart. The merged area is 100 + 100 + 0.5 x 10 = 205 m², and H3
        /// keeps its 100 m².
        /// </summary>
        [Fact]
        public void Buildings_closer_than_the_aggregation_distance_become_one()
        {
            using (var fixture = Open2DProject())
            {
                Flooding2DElements.Add(fixture, "Buildings", Flooding2DElements.Square(0, 0, 10), ("Name", "H1"));
                Flooding2DElements.Add(fixture, "Buildings", Flooding2DElements.Square(10.5, 0, 10), ("Name", "H2"));
                Flooding2DElements.Add(fixture, "Buildings", Flooding2DElements.Square(40, 0, 10), ("Name", "H3"));

                Step(new AggregateBuildingsTool(fixture.Structure), "AggregateBuildings", 2.0, false, new DummyProgressBar());

                IFogElement buildings = fixture.Structure["Buildings"];
                var areas = new List<double>();
                var names = new HashSet<string>();
                IFeatureCursor cursor = buildings.ESRIFeatureClass.Search(null, false);
                for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                {
                    areas.Add(((IArea)f.Shape).Area);
                    names.Add((string)buildings.GetRowValue(f, "Name"));
                }
                areas.Sort();
                Assert.Equal(2, areas.Count);
                // A set of size 2 means the two remaining features carry different names.
                Assert.Equal(2, names.Count);
                Assert.Equal(100, areas[0], 1);
                // The two near buildings and the gap between them.
                Assert.Equal(205, areas[1], 0);
            }
        }
    

        /// <summary>
        /// Two 10 m result cells hold maximum water levels of 0.4 at x 0 to 10 and 0.05 at x 20 to
        /// 30. H1 (x 2 to 8) lies in the first cell and H2 (x 22 to 28) in the second, and the
        /// expected hazard classes are 3 and 1.
        /// </summary>
        [Fact]
        public void The_flood_hazard_map_classes_buildings_by_the_highest_water_level_around_them()
        {
            using (var fixture = Open2DProject())
            using (ArcMap.HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
            {
                string resultGdb = Path.Combine(fixture.Project.GetWorkspace2D(), "Storm.result", "Result2D.gdb");
                IFeatureClass topo = GdbUtils.CreateFeatureClass(GdbUtils.CreateWorkspace(resultGdb), "Topo_decimated",
                    esriGeometryType.esriGeometryPolygon, null, new List<IField> { GdbUtils.CreateField("WLevelMax", "WLevelMax") });
                foreach (var cell in new[] { (0.0, 0.4), (20.0, 0.05) })
                {
                    IFeature feature = topo.CreateFeature();
                    feature.Shape = Flooding2DElements.Square(cell.Item1, 0, 10);
                    feature.set_Value(topo.FindField("WLevelMax"), cell.Item2);
                    feature.Store();
                }
                Flooding2DElements.Add(fixture, "Buildings", Flooding2DElements.Square(2, 2, 6), ("Name", "H1"));
                Flooding2DElements.Add(fixture, "Buildings", Flooding2DElements.Square(22, 2, 6), ("Name", "H2"));
                IWorkspace output = GdbUtils.CreateWorkspace(Path.Combine(fixture.ProjectFolder, "Hazard.gdb"));

                // The step takes the result name, the building layer, the output workspace and the
                // name of the new feature class, which is created in Hazard.gdb.
                Step(new FloodHazardAnalyser(fixture.Structure), "CreateFloodThreatMap", "Storm", fixture.Structure["Buildings"].ESRIFeatureLayer, output, "Hazard");

                IFeatureClass hazard = GdbUtils.OpenFeatureClassFromWorkspace(output, "Hazard");
                var classes = new Dictionary<string, int>();
                IFeatureCursor cursor = hazard.Search(null, false);
                for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                {
                    // The dictionary is keyed on the building name copied into the output, so
                    // buildings sharing a name would overwrite each other; here H1 and H2 are
                    // unique.
                    classes[(string)f.get_Value(hazard.FindField("Name"))] = Convert.ToInt32(f.get_Value(hazard.FindField("Gefahrenklasse")));
                }
                Assert.Equal(3, classes["H1"]);
                Assert.Equal(1, classes["H2"]);
            }
        }
    

        /// <summary>
        /// The boundary spans -5 to 10. The 20 x 10 m road polygon from x 0 to 20 is cut at x 10
        /// into two 10 x 10 pieces of 100 m² each, both stored in the Road element.
        /// </summary>
        [Fact]
        public void Site_areas_are_divided_along_the_model_boundary()
        {
            using (var fixture = Open2DProject())
            {
                Flooding2DElements.Add(fixture, "Boundaries", Flooding2DElements.Square(-5, -5, 15), ("BoundaryID", "B1"));
                var road = new PolygonClass();
                foreach (var xy in new[] { (0, 0), (20, 0), (20, 10), (0, 10) }) road.AddPoint(GeometryUtils.CreatePointAsIs(xy.Item1, xy.Item2));
                road.Close();
                Flooding2DElements.Add(fixture, "Road", road, ("Name", "R1"));
                // As the division dialog hands them on.
                var parameters = new He7SiteAreaDividerByElementParameters { DivisionElement = fixture.Structure["Boundaries"] };
                // SiteAreaElements lists the elements to divide. Only Road is listed, so only its
                // features are cut.
                parameters.SiteAreaElements.Add(fixture.Structure["Road"]);

                // The divider receives its structure, progress bar, parameters and caption through
                // properties before DivideAreas runs.
                new He7SiteAreaDividerByElement
                {
                    Structure = fixture.Structure,
                    ProgressBar = new DummyProgressBar(),
                    Parameters = parameters,
                    Caption = "Divide",
                }.DivideAreas();

                var areas = new List<double>();
                IFeatureCursor cursor = fixture.Structure["Road"].ESRIFeatureClass.Search(null, false);
                for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature()) areas.Add(((IArea)f.Shape).Area);
                // The cursor order is not sorted, but both pieces have the same area, so the order
                // does not matter.
                Assert.Equal(2, areas.Count);
                Assert.Equal(100, areas[0], 6);
                Assert.Equal(100, areas[1], 6);
            }
        }
    

        /// <summary>
        /// The table Rain already exists with only an ID field. The step must throw
        /// FogValidationException and leave the table without any rain column.
        /// </summary>
        [Fact]
        public void A_rain_series_table_is_never_written_over_an_existing_table()
        {
            using (var fixture = Open2DProject())
            {
                string gdb = Path.Combine(fixture.ProjectFolder, "Rain.gdb");
                IWorkspace workspace = GdbUtils.CreateWorkspace(gdb);
                GdbUtils.CreateTable(workspace, "Rain", new List<IField> { GdbUtils.CreateField("ID", "ID", esriFieldType.esriFieldTypeInteger) });

                // Refused before the rain file (which doesn't exist) is read.
                Assert.Throws<FogValidationException>(() =>
                    Step(new GalmevikRainSeriesTableCreator(fixture.Structure), "CreateTable", "Storm", gdb, "Rain"));
                // FindField returns -1 for a field that does not exist, so R0 was never added.
                Assert.Equal(-1, ((IFeatureWorkspace)workspace).OpenTable("Rain").FindField("R0"));
            }
        }

        /// <summary>
        /// The result table CS_KQ1 holds two runoff rows, 0.5 and 1.5. The summary
        /// ControlSectionRunoff gets one row per section, with the row values in Abfluss_0,
        /// Abfluss_1 and so on, so KQ1's Abfluss_1 is 1.5.
        /// </summary>
        [Fact]
        public void Control_section_results_of_a_new_result_are_summed_up_in_a_table_joined_to_the_layer()
        {
            using (var fixture = Open2DProject())
            using (ArcMap.HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
            {
                var line = GeometryUtils.CreatePolyline(new[] { GeometryUtils.CreatePointAsIs(0, 0), GeometryUtils.CreatePointAsIs(0, 10) });
                Flooding2DElements.Add(fixture, "ControlSections", line, ("ControlSectionID", "KQ1"));
                IWorkspace result = GdbUtils.CreateWorkspace(Path.Combine(fixture.Project.GetWorkspace2D(), "Storm.result", "Result2D.gdb"));
                // The section ID in the summary comes from the table name after CS_. The next test
                // has no section features at all and still finds KQ2.
                ITable runoff = GdbUtils.CreateTable(result, "CS_KQ1", new List<IField> { GdbUtils.CreateField("Runoff", "Runoff") });
                foreach (double value in new[] { 0.5, 1.5 })
                {
                    IRow row = runoff.CreateRow();
                    row.set_Value(runoff.FindField("Runoff"), value);
                    row.Store();
                }

                // The dialog hands the result name and the kind of values on.
                Step(new ControlSectionTableVisualizer(fixture.Structure), "VisualizeControlSectionForResult", "Storm", false);

                ITable summary = GdbUtils.OpenTableFromWorkspace(result, "ControlSectionRunoff");
                IRow kq1 = summary.Search(null, false).NextRow();
                Assert.Equal("KQ1", kq1.get_Value(summary.FindField("Kontrollquerschnitt")));
                Assert.Equal(1.5, Convert.ToDouble(kq1.get_Value(summary.FindField("Abfluss_1"))));
                // The join is checked through the feature layer's relationship class, whose origin
                // must be the summary table.
                Assert.Same(summary, ((FeatureLayer)fixture.Structure["ControlSections"].ESRIFeatureLayer).RelationshipClass.OriginClass);
            }
        }

        /// <summary>
        /// KQ1 has two result rows and KQ2 only one. KQ2's Abfluss_0 gets 2.5, and its Abfluss_1
        /// must stay DBNull instead of taking 1.5 from KQ1.
        /// </summary>
        [Fact]
        public void A_control_section_with_fewer_result_rows_than_the_one_before_gets_no_values_of_that_one()
        {
            using (var fixture = Open2DProject())
            using (ArcMap.HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
            {
                IWorkspace result = GdbUtils.CreateWorkspace(Path.Combine(fixture.Project.GetWorkspace2D(), "Storm.result", "Result2D.gdb"));
                foreach (var section in new[] { ("CS_KQ1", new[] { 0.5, 1.5 }), ("CS_KQ2", new[] { 2.5 }) })
                {
                    ITable runoff = GdbUtils.CreateTable(result, section.Item1, new List<IField> { GdbUtils.CreateField("Runoff", "Runoff") });
                    foreach (double value in section.Item2)
                    {
                        IRow row = runoff.CreateRow();
                        row.set_Value(runoff.FindField("Runoff"), value);
                        row.Store();
                    }
                }

                Step(new ControlSectionTableVisualizer(fixture.Structure), "VisualizeControlSectionForResult", "Storm", false);

                ITable summary = GdbUtils.OpenTableFromWorkspace(result, "ControlSectionRunoff");
                ICursor cursor = summary.Search(null, false);
                // The cursor is walked forward to the row for KQ2, since the row order of the
                // summary table is not set anywhere here.
                IRow kq2 = cursor.NextRow();
                while (!"KQ2".Equals(kq2.get_Value(summary.FindField("Kontrollquerschnitt")))) kq2 = cursor.NextRow();
                Assert.Equal(2.5, Convert.ToDouble(kq2.get_Value(summary.FindField("Abfluss_0"))));
                Assert.IsType<DBNull>(kq2.get_Value(summary.FindField("Abfluss_1")));
            }
        }

        /// <summary>
        /// RunoffParameters and Groundtypes each get one row with ID "1" before the tool runs. The
        /// swale with depth -0.5 must give a measure whose elevation change is -0.5, and the swale
        /// with no depth one whose elevation change is null.
        /// </summary>
        [Fact]
        public void A_swale_without_an_elevation_change_gives_a_measure_without_one()
        {
            using (var fixture = Open2DProject())
            {
                foreach (string elementName in new[] { "RunoffParameters", "Groundtypes" })
                {
                    IFogElement element = fixture.Structure[elementName];
                    IRow row = element.ESRITable.CreateRow();
                    element.SetRowValue(row, element.Fields.IDFieldName, "1");
                    row.Store();
                }
                ISpatialReference spatialReference = fixture.Structure["Measures"].ESRISpatialReference;
                var fields = new List<IField> { GdbUtils.CreateField("Depth", "Depth", esriFieldType.esriFieldTypeDouble) };
                IFeatureClass swales = GdbUtils.CreateFeatureClass(fixture.Structure.Workspace, "Swales", esriGeometryType.esriGeometryPolygon, spatialReference, fields);
                // The depth values are typed as object so that one of them can be DBNull.Value,
                // which stores an empty field.
                foreach (var (x, depth) in new (double, object)[] { (0, -0.5), (20, DBNull.Value) })
                {
                    IFeature swale = swales.CreateFeature();
                    swale.Shape = Flooding2DElements.Square(x, 0, 10);
                    swale.set_Value(swales.FindField("Depth"), depth);
                    swale.Store();
                }
                // The swale class is added to the focus map as the layer Swales so that the
                // dialog's first combo box can offer it.
                fixture.Host.Application.MxDocument.FocusMap.AddLayer(CartoUtils.CreateFeatureLayer("Swales", swales));

                fixture.Answer("InfiltrationSwaleToolForm", dialog =>
                {
                    // The combo boxes are taken in the order Controls returns them: the first
                    // lists the layers and the second the fields.
                    var boxes = He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.ComboBox>().ToList();
                    boxes[0].SelectedItem = boxes[0].Items.Cast<object>().First(item => item.ToString() == "Swales");
                    boxes[1].SelectedItem = "Depth";
                    He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.Button>().Single(b => b.Text == "OK").PerformClick();
                }, new InfiltrationSwaleTool(fixture.Structure).CreateSwales);

                IFogElement measures = fixture.Structure["Measures"];
                // Sorting the measures by their left edge, x 0 before x 20, lines the values up
                // with the two swales; the empty depth comes back as null.
                Assert.Equal(new object[] { -0.5, null },
                             fixture.Features("Measures").OrderBy(f => f.Shape.Envelope.XMin).Select(f => measures.GetRowValue(f, "ElevationChange")));
            }
        }

        /// <summary>
        /// An axis from (0,0) to (100,0) with ZStart 10, ZEnd 8 and a piece length of 10 is split
        /// into ten measures. The level falls linearly, so at 15 m, the middle of the second piece,
        /// it is 10 - 2 x 15 / 100 = 9.7.
        /// </summary>
        [Fact]
        public void Each_trench_measure_takes_the_elevation_at_the_middle_of_its_piece_of_the_line()
        {
            using (var fixture = Open2DProject())
            {
                ISpatialReference spatialReference = fixture.Structure["Measures"].ESRISpatialReference;
                var fields = new[] { "ZStart", "ZEnd", "Width", "Length" }.Select(name => GdbUtils.CreateField(name, name, esriFieldType.esriFieldTypeDouble)).ToList();
                IFeatureClass axes = GdbUtils.CreateFeatureClass(fixture.Structure.Workspace, "Axes", esriGeometryType.esriGeometryPolyline, spatialReference, fields);
                IFeature axis = axes.CreateFeature();
                IPolyline line = Line(0, 0, 100, 0);
                // The line takes the spatial reference of Measures before it is assigned, so the
                // axis and the measures built from it share one coordinate system.
                line.SpatialReference = spatialReference;
                axis.Shape = line;
                axis.set_Value(axes.FindField("ZStart"), 10.0);
                axis.set_Value(axes.FindField("ZEnd"), 8.0);
                axis.set_Value(axes.FindField("Width"), 2.0);
                axis.set_Value(axes.FindField("Length"), 10.0);
                axis.Store();
                fixture.Host.Application.MxDocument.FocusMap.AddLayer(CartoUtils.CreateFeatureLayer("Axes", axes));

                fixture.Answer("TrenchToolForm", dialog =>
                {
                    // In control order, the five combo boxes take the layer and the fields for
                    // start level, end level, width and length.
                    var boxes = He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.ComboBox>().ToList();
                    boxes[0].SelectedItem = boxes[0].Items.Cast<object>().First(item => item.ToString() == "Axes");
                    boxes[1].SelectedItem = "ZStart";
                    boxes[2].SelectedItem = "ZEnd";
                    boxes[3].SelectedItem = "Width";
                    boxes[4].SelectedItem = "Length";
                    He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.Button>().Single(b => b.Text == "OK").PerformClick();
                }, new TrenchTool(fixture.Structure).CreateTreches);

                // Ten measures of 10 m from 10 down to 8; the second lies from 10 to 20 m, its middle at 15 m.
                IFogElement measures = fixture.Structure["Measures"];
                IFeatureCursor cursor = measures.ESRIFeatureClass.Search(null, false);
                // The cursor is advanced to the measure whose left edge lies at x 10; the 0.001
                // tolerance absorbs floating-point noise in the stored coordinates.
                IFeature second = cursor.NextFeature();
                while (Math.Abs(second.Shape.Envelope.XMin - 10) > 0.001) second = cursor.NextFeature();
                Assert.Equal(9.7, Convert.ToDouble(measures.GetRowValue(second, "ElevationChange")), 6);
            }
        }
    }
}
