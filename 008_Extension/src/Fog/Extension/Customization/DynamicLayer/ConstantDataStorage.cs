/*
 * Holds one value for a feature that answers every time step with that same value, and adds that
 * value once to a histogram.
 */
using System;
using FOG.Project.Customization;

namespace Fog.Extension.Customization.DynamicLayer
{
    /// <summary>
    /// Container for value/values that don't change in time
    /// </summary>
    public class ConstantDataStorage : DataStorageByTime
    {
        private object m_value;

        public void SetValue(object value)
        {
            m_value = value;
        }

        public override bool TryGetValue(long timeMoment, out object value)
        {
            // The time step is ignored, and the result is true even when SetValue was never
            // called, in which case the value is null.
            value = m_value;
            return true;
        }

        public override void AddFriquenciesToHystogram(DynamicResultHystogram hystogram)
        {
            double key;
            // The single value counts once, however many time steps are shown.
            if (TryGetHystogramValue(m_value, out key))
                hystogram.AddValue(key);
        }
    }
}
