/*
 * Computes class breaks for the cumulative rain raster from a histogram of its values. It uses
 * natural breaks with 16 classes and a two-color ramp. Hystogram must be set before the base class
 * asks for breaks. Label values are divided by 100 and rounded to one decimal.
 */
using System;
using FOG.Project.Customization;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster.Rendering;

namespace FOG.Project.HystemExtran7.Structure
{
    internal class NvisCummulativeRasterRendererConstructor : NvisPregeneratedClassRendererConstructor
    {
        #region Private consts

        private const int CLASS_COUNT = 16;

        private const double DEFAULT_DIAGRAM_MAX = 100.0;
        private const int VALUE_ROUNDING_PRECISION = 1;
        #endregion

        #region [ Constructors ]

        public NvisCummulativeRasterRendererConstructor()
        {
            ColorRampConstructor = new NvisBiColorRampConstructor();
        }

        #endregion

        #region Properties

        public DynamicResultHystogram Hystogram { get; set; }

        #endregion

        #region Abstract methods implementations

        protected override double[] GetClassBreaks()
        {
            ESRI.ArcGIS.esriSystem.NaturalBreaksClass naturalBreaks = new ESRI.ArcGIS.esriSystem.NaturalBreaksClass();

            double[] values;
            long[] frequencies;
            Hystogram.GetHystogramValues(out values, out frequencies);

            int breakCount = CLASS_COUNT;
            // breakCount is passed by reference, so the classifier can change it.
            naturalBreaks.Classify(values, frequencies, ref breakCount);

            double[] classBreaks = (double[])naturalBreaks.ClassBreaks;
            // If classification gives no usable breaks, it falls back to 17 evenly spaced breaks
            // from 0 to 100: 0, 6.25, 12.5 and so on up to 100.
            if (classBreaks.Length == 0 || (classBreaks.Length == 1 && Double.IsNaN(classBreaks[0])))
            {
                breakCount = CLASS_COUNT;
                classBreaks = new double[breakCount + 1];
                for (int i = 0; i < breakCount + 1; i++)
                {
                    classBreaks[i] = DEFAULT_DIAGRAM_MAX * i / breakCount;
                }
            }
            else
            {
                Array valuesArray = values;
                // Otherwise the top break is replaced with the last value in the histogram values
                // array.
                classBreaks[classBreaks.Length - 1] = (double)valuesArray.GetValue(valuesArray.Length - 1);
            }

            return classBreaks;
        }

        protected override double GetFormattedValue(double value)
        {
            // Example: a raw value of 1234 becomes 12.34, which rounds to 12.3.
            return Math.Round((value / RASTER_DATA_DENOMINATOR), VALUE_ROUNDING_PRECISION);
        }

        protected override string GetLableFormatString(int formatIndex)
        {
            // For index 0 this gives the format item {0:#0.#}, which shows at most one decimal, so
            // 12.3 stays 12.3 and 25.0 shows as 25.
            return string.Format(@"{{{0}:#0.#}}", formatIndex);
        }

        #endregion
    }
}
