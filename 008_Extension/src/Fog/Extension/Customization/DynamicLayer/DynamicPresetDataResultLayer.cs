/*
 * Keeps preset results for each feature id, either as values keyed by time step or as one value
 * for all steps, and answers Draw's lookups for the current step from that store. Each
 * AddFeatureResults call replaces any earlier results for the same id and revalidates, which
 * requires at least one stored feature. Frequencies are gathered across every stored value of
 * every feature.
 */
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.Customization;

namespace Fog.Extension.Customization.DynamicLayer
{
    /// <summary>
    /// Extensible version of the fog dynamic result layer. Designed so that it can be used in many different
    /// scenarios.
    /// </summary>
    public abstract class DynamicPresetDataResultLayer : BaseDynamicResultLayer, IPresetDataDynamicResultLayer
    {
        /// <summary>
        /// Maps a feature id to its results. An id added again keeps only the latest storage.
        /// </summary>
        private readonly IDictionary<string, DataStorageByTime> m_timeDataById = new Dictionary<string, DataStorageByTime>();

        public void AddFeatureResults(string id, IDictionary<long, object> valuesByTimeStep)
        {
            MultiValueDataStorage store = DataStorageByTime.MakeVariableDataStorage();
            foreach (KeyValuePair<long, object> kvp in valuesByTimeStep)
            {
                store[kvp.Key] = kvp.Value;
            }
            m_timeDataById[id] = store;
            ValidateLayer();
        }

        /// <summary>
        /// Integer time-step keys are widened to long, so they match lookups by
        /// CurrentDataTimeStep.
        /// </summary>
        public void AddFeatureResults(string id, IDictionary<int, string> valuesByTimeStep)
        {
            MultiValueDataStorage store = DataStorageByTime.MakeVariableDataStorage();
            foreach (KeyValuePair<int, string> kvp in valuesByTimeStep)
            {
                store[kvp.Key] = kvp.Value;
            }
            m_timeDataById[id] = store;
            ValidateLayer();
        }

        public void AddFeatureResults(string id, IDictionary<int, float> valuesByTimeStep)
        {
            MultiValueDataStorage store = DataStorageByTime.MakeVariableDataStorage();
            foreach (KeyValuePair<int, float> kvp in valuesByTimeStep)
            {
                store[kvp.Key] = kvp.Value;
            }
            m_timeDataById[id] = store;
            ValidateLayer();
        }

        public void AddFeatureResults(string id, IDictionary<long, float> valuesByTimeStep)
        {
            MultiValueDataStorage store = DataStorageByTime.MakeVariableDataStorage();
            foreach (KeyValuePair<long, float> kvp in valuesByTimeStep)
            {
                store[kvp.Key] = kvp.Value;
            }
            m_timeDataById[id] = store;
            ValidateLayer();
        }

        /// <summary>
        /// The constant overloads store one value that every time step returns.
        /// </summary>
        public void AddFeatureResults(string id, object valueForAllTimeSteps)
        {
            ConstantDataStorage constant = DataStorageByTime.MakeConstantDataStorage();
            constant.SetValue(valueForAllTimeSteps);
            m_timeDataById[id] = constant;
            ValidateLayer();
        }

        public void AddFeatureResults(string id, float valueForAllTimeSteps)
        {
            ConstantDataStorage constant = DataStorageByTime.MakeConstantDataStorage();
            constant.SetValue(valueForAllTimeSteps);
            m_timeDataById[id] = constant;
            ValidateLayer();
        }

        public void AddFeatureResults(string id, string valueForAllTimeSteps)
        {
            ConstantDataStorage constant = DataStorageByTime.MakeConstantDataStorage();
            constant.SetValue(valueForAllTimeSteps);
            m_timeDataById[id] = constant;
            ValidateLayer();
        }

        protected override void ValidateLayer()
        {
            base.ValidateLayer();
            m_isLayerValid &= m_timeDataById.Count > 0;
        }

        protected override bool TryGetCurrentValue(string id, long currentTimeStep, out object value)
        {
            value = null;
            // A missing id or a missing time step both give false, so Draw skips that feature at
            // that step.
            if (!m_timeDataById.TryGetValue(id, out DataStorageByTime data))
            {
                return false;
            }
            if (!data.TryGetValue(currentTimeStep, out value))
            {
                return false;
            }
            if (ValueConverter != null)
            {
                // Unlike the live-link layer, the converter here applies to values of any type.
                value = ValueConverter.ConvertValue(value);
            }
            return true;
        }

        public override void CalculateFrequencies(out double[] values, out long[] frequencies)
        {
            // Every stored value feeds one histogram: each step of a time-keyed feature counts,
            // while a constant feature counts once. The absolute setting is passed to the
            // histogram.
            DynamicResultHystogram hystogram = new DynamicResultHystogram { AsAbsolute = TreatResultsAsAbsolute };
            foreach (DataStorageByTime dts in m_timeDataById.Values)
            {
                dts.AddFriquenciesToHystogram(hystogram);
            }
            hystogram.GetHystogramValues(out values, out frequencies);
        }
    }
}
