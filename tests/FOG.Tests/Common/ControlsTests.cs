using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using Xunit;

namespace FOG.Tests.Common
{
    /// <summary>
    /// Drives the numeric and id combo box controls through their properties only, with no form
    /// shown. The tests check clamping to a range, a range bound too large for a short, non-numeric
    /// text, and an unknown id. Each control is disposed by its using block.
    /// </summary>
    public class ControlsTests
    {
        [Fact]
        public void Numeric_control_keeps_its_value_within_the_range()
        {
            using (var control = new FogNumericControl { DataType = FogNumericControl.NumericType.Integer, Min = 0, Max = 100 })
            {
                // 250 lies above Max 100, so the value is clamped to 100, and the integer view
                // agrees.
                control.Value = 250.0;

                Assert.Equal(100, control.Value);
                Assert.Equal(100, control.IntValue);
            }
        }

        [Fact]
        public void Numeric_control_bound_beyond_a_short_falls_back_to_the_whole_type()
        {
            using (var control = new FogNumericControl { DataType = FogNumericControl.NumericType.Short })
            {
                // A bound of one million does not fit a short. The test expects the range to fall
                // back to the short's own limits, so 40000 ends at short.MaxValue, 32767.
                control.Max = 1000000D;
                control.Value = 40000;

                Assert.Equal(short.MaxValue, control.Value);
            }
        }

        [Fact]
        public void Numeric_control_typing_other_text_keeps_the_last_number()
        {
            using (var control = new FogNumericControl { Precision = 2 })
            {
                control.Value = 1.5;
                // Text that is not a number is not taken, and DoubleValue keeps the last valid
                // value, 1.5.
                control.Text = "abc";

                Assert.Equal(1.5, control.DoubleValue);
            }
        }

        [Fact]
        public void Id_combo_box_selects_the_null_entry_for_an_unknown_id()
        {
            using (var combo = new FogIdEnumerationComboBox { CanNullValue = true, NullValue = "<null>", Ids = new[] { "A", "B" } })
            {
                // With CanNullValue set, an id not found in Ids selects the null entry.
                // GetSelectedValue reports that entry as null, not as the NullValue text.
                combo.SelectItemByValue("B");
                Assert.Equal("B", combo.GetSelectedValue());

                combo.SelectItemByValue("C");
                Assert.Null(combo.GetSelectedValue());
            }
        }
    }
}
