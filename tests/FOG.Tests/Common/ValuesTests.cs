/*
 * Collects small checks of value helpers: field value conversion, equality across number types,
 * valid levels, SQL IN lists, file dialog filter strings, a side test for a line, and folder
 * creation with a report of each new folder.
 */
using System;
using FOG.Common;
using FOG.Common.Geometry;
using FOG.Interfaces;
using Xunit;

namespace FOG.Tests.Common
{
    public class ValuesTests
    {
        [Fact]
        public void Field_values_convert_with_defaults_for_no_value()
        {
            // Short 2 converts to Assigned and DBNull to NoValue. "x" is not an integer, so the
            // default -1 comes back. A short -1 reads as true.
            Assert.Equal(fogMeasurementTypes.Assigned, FogValuesConverter.ToMeasurementType((short)2));
            Assert.Equal(fogMeasurementTypes.NoValue, FogValuesConverter.ToMeasurementType(DBNull.Value));
            Assert.Equal(-1, FogValuesConverter.ToInteger("x", -1));
            Assert.True(FogValuesConverter.ToBoolean((short)-1));
        }

        [Fact]
        public void Objects_compare_by_value_across_number_types_and_null_kinds()
        {
            // Numbers compare by value across short and int, and null equals DBNull. A string does
            // not equal a number, even with the same digits.
            Assert.True(CommonUtils.AreObjectsEqual((short)1, 1));
            Assert.True(CommonUtils.AreObjectsEqual(null, DBNull.Value));
            Assert.False(CommonUtils.AreObjectsEqual("1", 1));
        }

        [Fact]
        public void Levels_at_the_double_limits_are_not_valid()
        {
            // double.MinValue and NaN count as no valid level, while an ordinary value such as
            // 12.5 is valid.
            Assert.True(FogBaseValidator.IsLevelValid(12.5));
            Assert.False(FogBaseValidator.IsLevelValid(double.MinValue));
            Assert.False(FogBaseValidator.IsLevelValid(double.NaN));
        }

        [Fact]
        public void In_lists_quote_text_values_and_double_inner_quotes()
        {
            // With quoting on, each text value gets single quotes and an inner quote is doubled,
            // as SQL string literals need. Numbers are joined bare with commas.
            Assert.Equal("'a','O''Neil'", FOGCursor.CreateCommaSeparatedList(new[] { "a", "O'Neil" }, true));
            Assert.Equal("1,2", FOGCursor.CreateCommaSeparatedList(new[] { 1, 2 }));
        }

        [Fact]
        public void File_dialog_filters_join_with_patterns()
        {
            // A filter built from a name and an extension gets the pattern appended to its name. A
            // filter whose name already shows its pattern is kept as it is. The entries are joined
            // as name|pattern pairs separated by "|", the form the Windows file dialog reads.
            var manager = new FileDialogFilterManager();
            manager.AddFilter("Shapefile", ".shp");
            var result = new FileDialogFilter { Name = "Results (*.idbr)" };
            result.AddExtension("idbr");
            manager.AddFilter(result);

            Assert.Equal("Shapefile (*.shp)|*.shp|Results (*.idbr)|*.idbr", manager.MakeFilters());
        }


        [Fact]
        public void Line_separates_points_only_on_opposite_sides()
        {
            // The line runs along the x axis. (1,1) and (2,-1) lie on opposite sides. (1,1) and
            // (2,3) lie on the same side. A point exactly on the line, (1,0), does not count as
            // separated.
            var line = new GeometryLine(0, 0, 10, 0);

            Assert.True(line.SeparatesTwoPoints(1, 1, 2, -1));
            Assert.False(line.SeparatesTwoPoints(1, 1, 2, 3));
            Assert.False(line.SeparatesTwoPoints(1, 0, 2, -1));
        }

        [Fact]
        public void Creating_a_folder_reports_each_new_folder_outermost_first()
        {
            string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string inner = System.IO.Path.Combine(root, "a", "b");
            var created = new System.Collections.Generic.List<string>();
            try
            {
                // The second call finds the folder already there and reports nothing, so the list
                // holds each of the three new folders once, outermost first. The finally block
                // removes the tree even when an assert fails.
                FileSystemContext.Default.CreateDirectoryIfNecessary(inner, created.Add);
                FileSystemContext.Default.CreateDirectoryIfNecessary(inner, created.Add);

                Assert.Equal(new[] { root, System.IO.Path.Combine(root, "a"), inner }, created);
            }
            finally
            {
                FileSystemContext.Default.DeleteDirectory(root, true);
            }
        }
    }
}
