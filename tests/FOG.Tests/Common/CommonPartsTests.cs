/*
 * Exercises general helpers on real files and real geometry. It covers filtered copying, zipping,
 * validation and deletion of a project folder, walking a dotted names path, a key/value
 * dictionary, a size-limited stack, a binding list with a pre-change event, switchable named
 * lists, reading levels from an ASCII grid, and splitting a polygon at its holes. The file tests
 * share one temporary root folder per instance, which the constructor creates and Dispose deletes
 * along with everything under it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem.Containers;
using FOG.Common.Files;
using FOG.Common.Terrain;
using FOG.Common.Utilities;
using FOG.Interfaces;
using Xunit;

namespace FOG.Tests.Common
{
    public class CommonPartsTests : IDisposable
    {
        /// <summary>
        /// The root is unique because xUnit builds a new class instance for each test, so tests
        /// never see each other's files.
        /// </summary>
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "fog-common-" + Guid.NewGuid().ToString("N"));

        public CommonPartsTests()
        {
            Directory.CreateDirectory(m_root);
        }

        public void Dispose()
        {
            if (Directory.Exists(m_root))
            {
                Directory.Delete(m_root, true);
            }
        }

        /// <summary>
        /// Builds a small project: project.xml and project.lock at the top, a table file inside
        /// Gdb\model.gdb, and a Results folder. The filters in the tests decide which of these
        /// survive a copy or a delete.
        /// </summary>
        private string MakeProject()
        {
            string project = Path.Combine(m_root, "Project");
            Directory.CreateDirectory(Path.Combine(project, "Gdb", "model.gdb"));
            Directory.CreateDirectory(Path.Combine(project, "Results"));
            File.WriteAllText(Path.Combine(project, "project.xml"), "<project/>");
            File.WriteAllText(Path.Combine(project, "project.lock"), "locked");
            File.WriteAllText(Path.Combine(project, "Gdb", "model.gdb", "a.table"), "rows");
            File.WriteAllText(Path.Combine(project, "Results", "run.out"), "results");
            return project;
        }

        [Fact]
        public void Backup_copies_zips_and_validates_the_filtered_project_content()
        {
            string project = MakeProject();
            // The file filter rejects only .lock files. The directory filter trims separators and
            // then accepts relative paths that begin with Gdb, so "\Gdb\model.gdb" passes and
            // "\Results" does not.
            Predicate<string> fileFilter = path => Path.GetExtension(path) != ".lock";
            Predicate<string> directoryFilter = path => path.Trim('\\', '/').StartsWith("Gdb", StringComparison.OrdinalIgnoreCase);
            string copy = Path.Combine(m_root, "copy");
            new DirectoryContentCopier { SourceDirectory = project, TargetDirectory = copy, FileFilter = fileFilter, RelativeDirectoryFilter = directoryFilter }.Copy();

            Assert.True(File.Exists(Path.Combine(copy, "project.xml")));
            Assert.True(File.Exists(Path.Combine(copy, "Gdb", "model.gdb", "a.table")));
            Assert.False(File.Exists(Path.Combine(copy, "project.lock")));
            Assert.False(Directory.Exists(Path.Combine(copy, "Results")));

            // Round trip: the filtered copy is zipped into a .bak archive and unpacked elsewhere.
            // The validator then compares the original project with the unpacked tree under the
            // same filters, and it must not throw.
            string archive = Path.Combine(m_root, "Project_1.bak");
            new IonicZipFileCompressor().CompressTo(copy, archive);
            string unzipped = Path.Combine(m_root, "unzipped");
            new IonicZipFileDecompressor().Uncompress(archive, unzipped);
            var validator = new DirectoryContentValidator { SourceDirectory = project, TargetDirectory = unzipped, FileFilter = fileFilter, RelativeDirectoryFilter = directoryFilter };
            validator.ValidateDirectories();

            // Once a kept file no longer matches the original, validation must fail with
            // IOException.
            File.WriteAllText(Path.Combine(unzipped, "Gdb", "model.gdb", "a.table"), "other");
            Assert.Throws<IOException>(() => validator.ValidateDirectories());
        }

        [Fact]
        public void Deleting_project_content_keeps_the_files_the_filter_leaves_out()
        {
            string project = MakeProject();
            // A recursive delete that spares .lock files must leave project.lock and remove the
            // other files and the Gdb subtree.
            new DirectoryContentDeleter { TargetDirectory = project, IsRecursive = true, FileFilter = path => Path.GetExtension(path) != ".lock" }.Delete();

            Assert.True(File.Exists(Path.Combine(project, "project.lock")));
            Assert.False(File.Exists(Path.Combine(project, "project.xml")));
            Assert.False(Directory.Exists(Path.Combine(project, "Gdb")));
        }

        [Fact]
        public void Names_path_is_walked_part_by_part()
        {
            // The iterator splits on ".". GetNextPart consumes one name. GetTail returns the rest
            // without consuming it, and it returns an empty string after the last part.
            var iterator = new NamesPathIterator(".") { PathString = "Pipe.Manhole.Area" };
            Assert.Equal("Pipe", iterator.GetNextPart());
            Assert.Equal("Manhole.Area", iterator.GetTail());
            Assert.Equal("Manhole", iterator.GetNextPart());
            Assert.Equal("Area", iterator.GetNextPart());
            Assert.Equal(string.Empty, iterator.GetTail());
        }

        [Fact]
        public void Validation_values_convert_lists_and_fall_back_to_defaults()
        {
            // The constructor takes keys and values in alternating order, so an odd count is
            // rejected. The short 2 in the list converts to enum value 2 and the null stays null.
            // "x" is no number, so GetDouble returns the default 1.5. An absent key yields null.
            var values = new FOGValuesDictionary(new object[] { "Pipe.Type", new List<object> { (short)2, null }, "Level", "x" });
            Assert.Equal(new fogMeasurementTypes?[] { (fogMeasurementTypes)2, null }, values.GetListStrict<fogMeasurementTypes?>("Pipe.Type"));
            Assert.Equal(1.5, values.GetDouble("Level", 1.5));
            Assert.Null(values.GetNullable<int>("Missing"));
            Assert.Throws<ArgumentException>(() => new FOGValuesDictionary(new object[] { "odd" }));
        }

        [Fact]
        public void Limited_stack_drops_the_oldest_item()
        {
            // With capacity 2, pushing 3 drops 1, the oldest item. Pops then give 3 and 2, and
            // peeking the emptied stack throws.
            var stack = new LimitedSizeStack<int>(2);
            stack.Push(1);
            stack.Push(2);
            stack.Push(3);
            Assert.Equal(2, stack.Count);
            Assert.Equal(3, stack.Pop());
            Assert.Equal(2, stack.Pop());
            Assert.Throws<InvalidOperationException>(() => stack.Peek());
        }

        [Fact]
        public void Binding_list_tells_of_a_removal_before_it_and_is_silent_while_set_up()
        {
            // ListChanging fires before the removal, so its handler can still read "b" at index 1.
            // ListChanged fires once for the removal. While IsExternalInitialization is set, Add
            // raises no ListChanged.
            var list = new ExtendedBindingList<string> { "a", "b" };
            string seen = null;
            list.ListChanging += (sender, e) => seen = list[e.OldIndex];
            int changes = 0;
            list.ListChanged += (sender, e) => changes++;
            list.RemoveAt(1);
            Assert.Equal("b", seen);
            Assert.Equal(1, changes);

            list.IsExternalInitialization = true;
            list.Add("c");
            Assert.Equal(1, changes);
        }

        [Fact]
        public void Named_lists_start_with_the_first_list_current()
        {
            // The first list added becomes current, so FirstSelectedItem is "Pipe". Index 1
            // selects the one-item list. Index 2 is past the two lists and must be rejected.
            var lists = new FOGNamedListsContainer<string>();
            lists.AddNewList("All", "Pipe", "Manhole");
            lists.AddNewList("Pipes", "Pipe");
            Assert.Equal("Pipe", lists.FirstSelectedItem);
            lists.CurrentIndex = 1;
            Assert.Single(lists.SelectedList);
            Assert.Throws<ArgumentOutOfRangeException>(() => lists.CurrentIndex = 2);
        }

        [Fact]
        public void Grid_terrain_reads_levels_inside_the_grid_and_none_outside()
        {
            string grid = Path.Combine(m_root, "dem.asc");
            // A 2x2 grid with cell size 10 and its lower left corner at 0,0. In this format the
            // first data row is the top row, so the cell at x 0-10, y 10-20 holds 1, and the
            // bottom row holds 3 and the no-data marker.
            File.WriteAllLines(grid, new[]
            {
                "ncols 2", "nrows 2", "xllcorner 0", "yllcorner 0", "cellsize 10", "NODATA_value -9999",
                "1 2",
                "3 -9999"
            });
            var layer = new RasterLayerClass();
            layer.CreateFromFilePath(grid);
            var terrain = new GridTerrain(layer, null);

            // Traced: (5,15) falls in the top-left cell, giving 1. (5,5) falls in the bottom-left
            // cell, giving 3. (15,5) hits the no-data cell, giving NaN. (25,5) lies outside the
            // grid, also giving NaN.
            var levels = terrain.CalculateTerrainLevelsAtPoints(new IPoint[]
            {
                GeometryUtils.CreatePointAsIs(5, 15), GeometryUtils.CreatePointAsIs(5, 5),
                GeometryUtils.CreatePointAsIs(15, 5), GeometryUtils.CreatePointAsIs(25, 5)
            }, null).ToList();

            Assert.Equal(1, levels[0]);
            Assert.Equal(3, levels[1]);
            Assert.True(double.IsNaN(levels[2]));
            Assert.True(double.IsNaN(levels[3]));
            Assert.Equal(10, terrain.CellWidth);
        }

        [Fact]
        public void Polygon_with_a_hole_splits_into_parts_without_holes_of_the_same_area()
        {
            // A 10x10 square minus a 2x2 hole has area 100 - 4 = 96, and the pieces must add up to
            // that.
            IPolygon outer = GeometryUtils.CreatePolygon(new[] { GeometryUtils.CreatePointAsIs(0, 0), GeometryUtils.CreatePointAsIs(0, 10), GeometryUtils.CreatePointAsIs(10, 10), GeometryUtils.CreatePointAsIs(10, 0) });
            IPolygon hole = GeometryUtils.CreatePolygon(new[] { GeometryUtils.CreatePointAsIs(4, 4), GeometryUtils.CreatePointAsIs(4, 6), GeometryUtils.CreatePointAsIs(6, 6), GeometryUtils.CreatePointAsIs(6, 4) });
            var donut = (IPolygon4)GeometryUtils.GetDifference(outer, hole);
            Assert.True(GeometryUtils.IsDonut(donut));

            IList<IPolygon4> parts = GeometryUtils.SplitPolygonAtInnerRings(donut);

            Assert.True(parts.Count > 1);
            Assert.DoesNotContain(parts, GeometryUtils.IsDonut);
            Assert.Equal(96, parts.Sum(p => ((IArea)p).Area), 6);
        }
    }
}
