using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Fog.HystemExtran.Extension.Customization.DynamicLayer;
using Xunit;

namespace FOG.Tests.Extension
{
    /// <summary>
    /// The dynamic result layer that the extension environment creates for preset data counts the
    /// frequencies of its values for the layer's classification.
    /// </summary>
    public class DynamicResultLayerTests
    {
        [Fact]
        public void Frequencies_count_the_numeric_text_results_and_skip_text_that_is_no_number()
        {
            string oneAndAHalf = 1.5.ToString(CultureInfo.CurrentCulture);
            var layer = new DynamicPresetDataResultLayer();
            layer.AddFeatureResults("P1", new Dictionary<int, string> { { 0, oneAndAHalf }, { 1, "dry" }, { 2, oneAndAHalf } });
            layer.AddFeatureResults("P2", "dry");
            layer.AddFeatureResults("P3", "2");

            layer.CalculateFrequencies(out double[] values, out long[] frequencies);

            Assert.Equal(new[] { 1.5, 2.0 }, values);
            Assert.Equal(new long[] { 2, 1 }, frequencies);
        }
    }
}
