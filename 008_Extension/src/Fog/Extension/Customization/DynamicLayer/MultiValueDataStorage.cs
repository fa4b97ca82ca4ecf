/*
 * Stores one feature's values keyed by time step, answers lookups for a step, and adds every
 * stored value to a histogram.
 */
using System;
using System.Collections.Generic;
using FOG.Project.Customization;

namespace Fog.Extension.Customization.DynamicLayer
{
    /// <summary>
    /// Container for different values, depending on index supplied (time index, etc.)
    /// </summary>
    public class MultiValueDataStorage : DataStorageByTime
    {
        private Dictionary<long, object> m_values;

        public MultiValueDataStorage()
        {
            m_values = new Dictionary<long, object>();
        }

        public object this[long index]
        {
            // Reading a step that was never set throws KeyNotFoundException; setting a step that
            // already exists overwrites it.
            get { return m_values[index]; }
            set { m_values[index] = value; }
        }

        public override bool TryGetValue(long timeMoment, out object value)
        {
            // Returns false for a step with no entry, which makes Draw skip the feature at that
            // step.
            return m_values.TryGetValue(timeMoment, out value);
        }

        public override void AddFriquenciesToHystogram(DynamicResultHystogram hystogram)
        {
            foreach (KeyValuePair<long, object> kvp in m_values)
            {
                double value;
                if (TryGetHystogramValue(kvp.Value, out value))
                    hystogram.AddValue(value);
            }
        }
    }
}
