using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Used with IDynamicResultLayer to add data on all timesteps for non standard result types
	/// </summary>
	public interface IPresetDataDynamicResultLayer
    {
        /// <summary>
        /// Overloads take either values per time step or a single value used for every time step.
        /// </summary>
        void AddFeatureResults(string id, IDictionary<int, float> valuesByTimeStep);
        void AddFeatureResults(string id, IDictionary<long, float> valuesByTimeStep);
        void AddFeatureResults(string id, IDictionary<int, string> valuesByTimeStep);
        /// <summary>
        /// Long keys allow time steps beyond the int range.
        /// </summary>
        void AddFeatureResults(string id, IDictionary<long, object> valuesByTimeStep);
        void AddFeatureResults(string id, object valueForAllTimeSteps);
        void AddFeatureResults(string id, float valueForAllTimeSteps);
        void AddFeatureResults(string id, string valueForAllTimeSteps);
    }
}
