/*
 * Serves per-feature values for the current time step from one of three dictionaries keyed by
 * feature id, chosen in a fixed order: numeric, then text, then object. Setting any dictionary
 * re-runs validation, which also requires that at least one of them is present. Frequencies come
 * from a histogram supplied through SetCommonHystogram when one is given, and are otherwise
 * counted from the numeric values.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.Customization;

namespace Fog.Extension.Customization.DynamicLayer
{
    /// <summary>
    /// Dynamic result layer whose values for the current time step are supplied from outside for display.
    /// </summary>
    public abstract class DynamicLiveLinkResultLayer : BaseDynamicResultLayer, ILiveLinkDynamicResultLayer
    {
        private double[] m_hystogramValues;
        private long[] m_hystogramFrequencies;
        private IDictionary<string, object> m_timeStepValues;
        private IDictionary<string, string> m_timeStepStringValues;
        private IDictionary<string, float> m_timeStepNumericValues;

        public IDictionary<string, object> TimeStepValues
        {
            get { return m_timeStepValues; }
            set { m_timeStepValues = value; ValidateLayer(); }
        }

        public IDictionary<string, string> TimeStepStringValues
        {
            get { return m_timeStepStringValues; }
            set { m_timeStepStringValues = value; ValidateLayer(); }
        }

        public IDictionary<string, float> TimeStepNumericValues
        {
            get { return m_timeStepNumericValues; }
            set { m_timeStepNumericValues = value; ValidateLayer(); }
        }

        public void SetCommonHystogram(double[] values, long[] frequencies)
        {
            // A supplied histogram takes priority in CalculateFrequencies and is returned as
            // given, without applying TreatResultsAsAbsolute.
            m_hystogramValues = values;
            m_hystogramFrequencies = frequencies;
        }

        protected override void ValidateLayer()
        {
            base.ValidateLayer();
            // Adds to the base rules: at least one value dictionary must be set.
            m_isLayerValid &= (TimeStepStringValues != null) || (TimeStepNumericValues != null) || (TimeStepValues != null);
        }

        protected override bool TryGetCurrentValue(string id, long currentTimeStep, out object value)
        {
            // Only the first non-null dictionary is searched. If numeric values are set but lack
            // the id, the text and object dictionaries are not consulted and the result is false.
            if (TimeStepNumericValues != null)
            {
                if (TimeStepNumericValues.TryGetValue(id, out float number))
                {
                    if (ValueConverter == null)
                    {
                        value = number;
                    }
                    else
                    {
                        // The value converter applies only to numeric values; text and object
                        // values are returned unchanged.
                        value = ValueConverter.ConvertValue(number);
                    }
                    return true;
                }
            }
            else if (TimeStepStringValues != null)
            {
                if (TimeStepStringValues.TryGetValue(id, out string str))
                {
                    value = str;
                    return true;
                }
            }
            else if (TimeStepValues != null)
            {
                if (TimeStepValues.TryGetValue(id, out value))
                {
                    return true;
                }
            }
            value = null;
            return false;
        }

        public override void CalculateFrequencies(out double[] values, out long[] frequencies)
        {
            // Frequencies are only available for numeric values; without them this throws.
            if (TimeStepNumericValues == null)
            {
                throw new NotImplementedException();
            }
            if (m_hystogramFrequencies != null)
            {
                values = m_hystogramValues;
                frequencies = m_hystogramFrequencies;
                return;
            }
            // Counts each distinct value in sorted order. For example, numeric values {a: 2, b:
            // -2, c: 3} with absolute results give values [2, 3] and frequencies [2, 1]; without
            // absolute results they give [-2, 2, 3] and [1, 1, 1].
            SortedDictionary<double, long> hystogram = new SortedDictionary<double, long>();
            foreach (KeyValuePair<string, float> kvp in TimeStepNumericValues)
            {
                double val = Convert.ToDouble(kvp.Value);
                val = TreatResultsAsAbsolute ? Math.Abs(val) : val;
                if (!hystogram.TryGetValue(val, out long val2))
                {
                    val2 = 0;
                }
                hystogram[val] = val2 + 1;
            }
            values = new double[hystogram.Count];
            hystogram.Keys.CopyTo(values, 0);
            frequencies = new long[hystogram.Count];
            hystogram.Values.CopyTo(frequencies, 0);
        }
    }
}
