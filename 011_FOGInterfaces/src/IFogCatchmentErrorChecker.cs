using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Helps to check error in the Catchments
	/// </summary>
	public interface IFogCatchmentErrorChecker
	{
        /// <summary>
        /// Validation definitions applied to catchment layers.
        /// </summary>
        IEnumerable<IFogLayerValidationDefinition> Items { get; }

        /// <summary>
        /// Runs all the checks against catchment data.
        /// </summary>
        void Check();
	}
}
