/*
 * Builds a row parser from a cell setting's precision and length limit, then checks the single
 * string it makes from a table row's values.
 */
using FOG.GraphControls.ConstructPrimitive;
using FOG.GraphControls.Drawers;
using FOG.GraphControls.Settings;
using Xunit;

namespace FOG.Tests.GraphControls
{
    public class ProfileTableTests
    {
        private static SimpleRowParser Parser(int precision, int restrictLength)
        {
            var cell = new FOGCellInfoSetting("cell");
            cell.Precision.Value = precision;
            cell.RestrictLength.Value = restrictLength;
            var parser = new SimpleRowParser { NotEnoughSpaceTerminator = "..." };
            parser.Initialize(new ProfileTableRowsDrawingSettings { CellContentSetting = cell });
            return parser;
        }

        [Fact]
        public void Table_cells_round_numbers_to_the_cells_precision_with_a_point_and_join_the_values()
        {
            var item = new TableRowItem(97.456);
            item.Add(95.5);
            item.Add("DN300");

            // With precision 2, 97.456 becomes 97.46 and 95.5 stays 95.5, all joined by slashes.
            // With precision 0, 97.456 is left as it is.
            Assert.Equal("97.46/95.5/DN300", Parser(2, 0).GetCellTextAsSingleString(item));
            Assert.Equal("97.456", Parser(0, 0).GetCellTextAsSingleString(new TableRowItem(97.456)));
        }

        [Fact]
        public void Table_cells_cut_their_text_to_the_restricted_length()
        {
            var item = new TableRowItem("Schacht");
            item.Add("S1");

            // The joined text Schacht/S1 is cut to 4 characters with no terminator added, and an
            // empty row gives an empty string.
            Assert.Equal("Scha", Parser(2, 4).GetCellTextAsSingleString(item));
            Assert.Equal(string.Empty, Parser(2, 4).GetCellTextAsSingleString(new TableRowItem()));
        }
    }
}
