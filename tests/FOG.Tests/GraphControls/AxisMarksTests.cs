/*
 * Checks how axis marks are laid out and written. LabelStrategy fills a SignedAxisMarkArray with
 * labelled marks and an AxisMarkArray with minor marks for a given ViewPort1D, measuring text on a
 * small throwaway bitmap. FormatingString and TimeInfoConverter turn numbers and seconds into
 * label text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using FOG.GraphControls;
using FOG.GraphControls.AxisArea;
using FOG.GraphControls.CoordinatePrimitive;
using Xunit;

namespace FOG.Tests.GraphControls
{
    public class AxisMarksTests
    {
        [Fact]
        public void Axis_labels_lie_on_round_steps_inside_the_visible_range_where_their_values_map()
        {
            var viewPort = new ViewPort1D(3, 94, 0, 400);
            var signed = new SignedAxisMarkArray();
            var minor = new AxisMarkArray();
            using (var bitmap = new Bitmap(10, 10))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 8))
            {
                new LabelStrategy().GenerateMarks(new SimpleGraphicsDrawer(graphics), font, viewPort, signed, minor, 5, false, "m");
            }

            var values = new List<double>();
            for (int i = 0; i < signed.Count; i++)
            {
                // Marks with an empty label carry no value and are skipped.
                if (signed[i].Label.Length == 0)
                    continue;
                double value = double.Parse(signed[i].Label, CultureInfo.CurrentCulture);
                values.Add(value);
                // Each label must sit at the device position its own value converts to.
                Assert.Equal(viewPort.ConvertToDevice(value), signed[i].Mark);
            }
            Assert.True(values.Count >= 2);
            double step = values[1] - values[0];
            // The step divided by its power of ten must be 1, 2 or 5. For example, a step of 20
            // gives 20 / 10 = 2.
            double mantissa = step / Math.Pow(10, Math.Floor(Math.Log10(step)));
            Assert.Contains(Math.Round(mantissa, 6), new[] { 1.0, 2.0, 5.0 });
            foreach (double value in values)
            {
                Assert.InRange(value, 3, 97);
                // Every labelled value must be a whole multiple of the step, to six decimals.
                Assert.Equal(0, Math.Round(value / step - Math.Round(value / step), 6));
            }
            // Minor marks must outnumber the labelled values.
            Assert.True(minor.Count > values.Count);
        }

        [Fact]
        public void Time_axis_labels_step_by_a_round_time_span_and_write_the_day_only_where_it_changes()
        {
            // Two days of seconds, from 0 to 172800, are mapped onto 600 device units.
            var viewPort = new ViewPort1D(0, 2 * 86400, 0, 600);
            var signed = new SignedAxisMarkArray();
            using (var bitmap = new Bitmap(10, 10))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 8))
            {
                new LabelStrategy().GenerateTimeMark(new SimpleGraphicsDrawer(graphics), font, viewPort, signed, new AxisMarkArray(), 5, false, null, "t");
            }

            var labels = new List<string>();
            for (int i = 0; i < signed.Count; i++)
                if (signed[i].Label.Length > 0)
                    labels.Add(signed[i].Label);
            Assert.True(labels.Count >= 2);
            Assert.StartsWith("00:00", labels[0]);
            // The first label carries the day, 0, on a second line. The next label stays on one
            // line, and a later one shows day 1 where the day changes.
            Assert.EndsWith(Environment.NewLine + "0", labels[0]);
            Assert.DoesNotContain(Environment.NewLine, labels[1]);
            Assert.Contains(labels, l => l.EndsWith(Environment.NewLine + "1"));
        }

        [Fact]
        public void Axis_values_round_to_their_step_and_are_written_without_trailing_zeros_or_minus_zero()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The culture belongs to the thread and decides the decimal separator. It is fixed for
            // the asserts and restored in finally for later tests on the same thread.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                // Rounding goes to the nearest multiple of the base: -23 / 5 = -4.6 rounds to -5,
                // giving -25. A base of 0 returns the value unchanged.
                Assert.Equal(0.4, FormatingString.RoundedValueByBase(0.37, 0.1));
                Assert.Equal(-25, FormatingString.RoundedValueByBase(-23, 5));
                Assert.Equal(7.3, FormatingString.RoundedValueByBase(7.3, 0));
                Assert.Equal("2.5", FormatingString.ToString(2.50));
                // A tiny negative value is written as 0, with no minus sign.
                Assert.Equal("0", FormatingString.ToString(-1e-12));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Time_spans_are_written_with_whole_days_in_front_and_a_minus_before_negative_ones()
        {
            // 2 * 86400 + 3 * 3600 = 183600 seconds is written as 2 whole days and 03:00:00, and
            // -90 seconds becomes -00:01:30.
            Assert.Equal("2d 03:00:00", TimeInfoConverter.GetTimeAsStringFromSeconds(2 * 86400 + 3 * 3600));
            Assert.Equal("-00:01:30", TimeInfoConverter.GetTimeAsStringFromSeconds(-90));
        }
    }
}
