/*
 * Checks the paste rules for cross-section table points. Pasted text fields are parsed by position
 * into a point's Y and X, and a row that cannot be parsed in full is refused without changing the
 * point.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.CrossingSection;
using FOG.Project.SpecificObjects.TabularData;
using Xunit;

namespace FOG.Tests.Project
{
    public class PasteRulesTests
    {
        // The rules of a height/width table: field 0 is the height (Y), field 1 the width (X).
        private static IParseRulesForExternalPaste HeightWidthRules()
        {
            return new ParseRulesForExternalPaste<IFogCrossSectionTablePoint>()
                .ConstructDoubleValue(0, (point, value) => point.Y = value, true)
                .ConstructDoubleValue(1, (point, value) => point.X = value, true);
        }

        [Fact]
        public void A_pasted_row_fills_the_point_by_field_position()
        {
            var point = new FogCrossSectionTablePoint();

            // The fields map by position: "0.5" becomes Y and "1.25" becomes X.
            Assert.True(HeightWidthRules().TryUpdateRowWithParsedValues(null, point, new[] { "0.5", "1.25" }));

            Assert.Equal(0.5, point.Y);
            Assert.Equal(1.25, point.X);
        }

        [Theory]
        [InlineData("0.5 wide")]
        [InlineData("0.5")]
        public void A_row_with_a_bad_or_missing_field_is_refused_and_leaves_the_point_as_it_was(string row)
        {
            var point = new FogCrossSectionTablePoint(3, 4);

            // "0.5 wide" splits into a readable height and an unreadable width, and "0.5" has no
            // second field at all.
            Assert.False(HeightWidthRules().TryUpdateRowWithParsedValues(null, point, row.Split(' ')));

            // The point was built as X 3, Y 4. Y stays 4 even though field 0 parsed in both rows,
            // so nothing is written unless every field parses.
            Assert.Equal(3, point.X);
            Assert.Equal(4, point.Y);
        }
    }
}
