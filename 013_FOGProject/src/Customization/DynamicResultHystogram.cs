/*
 * Builds a frequency count of doubles, bucketed by rounding each value to Precision decimal
 * places, and returns it as two parallel arrays in ascending key order. AddValue records the raw
 * minimum and maximum before rounding and counts the rounded key in a sorted list. On the first
 * read, GetHystogramValues adds one extra bucket below and one above whenever the raw extremes
 * fall outside the rounded keys, then caches the arrays. Set Precision and AsAbsolute before
 * adding values: the cached arrays are rebuilt only after Clear, so values added after a read do
 * not appear in later reads.
 */
using System;
using System.Collections.Generic;

namespace FOG.Project.Customization
{
    public class DynamicResultHystogram
    {
        private readonly SortedList<double, long> m_internalHystogram = new SortedList<double, long>();

        private double[] m_values;

        private long[] m_frequencies;

        /// <summary>
        /// The two sentinels mean that no value has been added yet; HystogramHasAnyValues relies on
        /// this.
        /// </summary>
        private double m_maxValue = double.MinValue;

        private double m_minValue = double.MaxValue;

        public DynamicResultHystogram()
        {
            Precision = 2;
            AsAbsolute = false;
        }

        public int Precision { get; set; }

        public bool AsAbsolute { get; set; }
        
        public void AddValue(double currentValue)
        {
            // With AsAbsolute, negative inputs are counted by magnitude, so -3.2 and 3.2 fall into
            // the same bucket.
            currentValue = AsAbsolute ? Math.Abs(currentValue) : currentValue;
            if (currentValue > m_maxValue)
            {
                m_maxValue = currentValue;
            }

            if (currentValue < m_minValue)
            {
                m_minValue = currentValue;
            }

            // A negative Precision skips rounding, because Math.Round rejects negative digit
            // counts; each distinct raw value then becomes its own key.
            if (Precision >= 0)
            {
                // With Precision 2, an input of 1.234 is counted under the key 1.23.
                currentValue = Math.Round(currentValue, Precision);
            }
            AddValueToHystogramUnchanged(currentValue);
        }

        private void AddValueToHystogramUnchanged(double currentValue)
        {
            long currentFrequency;
            if (!m_internalHystogram.TryGetValue(currentValue, out currentFrequency)) currentFrequency = 0;
            m_internalHystogram[currentValue] = currentFrequency + 1;
        }

        public void GetHystogramValues(out double[] values, out long[] frequencies)
        {
            // The arrays are built only once, and Clear resets the cache.
            if (m_frequencies == null || m_values == null)
            {
                MakeSureMaxAndMinAreWithinHystogram();

                m_values = new double[m_internalHystogram.Count];
                m_internalHystogram.Keys.CopyTo(m_values, 0);

                m_frequencies = new long[m_internalHystogram.Count];
                m_internalHystogram.Values.CopyTo(m_frequencies, 0);
            }
            values = m_values;
            frequencies = m_frequencies;
        }

        private void MakeSureMaxAndMinAreWithinHystogram()
        {
            var mainRoundedValues = m_internalHystogram.Keys;
            if (HystogramHasAnyValues(mainRoundedValues) && Precision >= 0)
            {
                // The step is one unit in the last kept decimal place, for example 0.01 when
                // Precision is 2.
                var firstValueStep = Math.Pow(0.1, Precision);
                // If the raw minimum is 1.226, it rounds up to the lowest key 1.23, so a bucket at
                // 1.22 is added with a count of one. If that key already exists, its count grows
                // by one instead.
                if (mainRoundedValues[0] > m_minValue)
                {
                    AddValueToHystogramUnchanged(Math.Round(m_minValue, Precision) - firstValueStep);
                }

                // If the raw maximum is 2.344, it rounds down to the highest key 2.34, so a bucket
                // at 2.35 is added. Keys is a live view, and the new lower bucket never changes
                // which key is last.
                if (mainRoundedValues[mainRoundedValues.Count - 1] < m_maxValue)
                {
                    AddValueToHystogramUnchanged(Math.Round(m_maxValue, Precision) + firstValueStep);
                }
            }
        }

        private bool HystogramHasAnyValues(IList<double> mainRoundedValues)
        {
            // Both sentinels and the key count are checked, so an empty or cleared histogram is
            // never padded.
            return m_maxValue != double.MinValue && m_maxValue != double.MaxValue && mainRoundedValues.Count > 0;
        }

        /// <summary>
        /// Resets the counts, the cached arrays and both extremes, so the next read rebuilds
        /// everything.
        /// </summary>
        public void Clear()
        {
            m_internalHystogram.Clear();
            m_values = null;
            m_frequencies = null;
            m_maxValue = double.MinValue;
            m_minValue = double.MaxValue;
        }
    }
}
