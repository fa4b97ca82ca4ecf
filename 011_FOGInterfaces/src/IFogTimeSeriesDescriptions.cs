/*
 * An enumerable, indexable collection of time series descriptions that also tracks a settable
 * current index and exposes a read-only selected description.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Summary description for IFogTimeSeriesDescriptions.
	/// </summary>
	public interface IFogTimeSeriesDescriptions : IEnumerable<IFogTimeSeriesDescription>
	{
		/// <summary>
		/// Takes the general type as a BaseTimeSeriesType, while the next overload takes it as a
		/// plain int. Both build a description from the five values and return it.
		/// </summary>
		IFogTimeSeriesDescription AddDescription(int detailedType, BaseTimeSeriesType generalType, string objectClassName,
			string longAliasName, string shortAliasName);

        IFogTimeSeriesDescription AddDescription(int detailedType, int generalType, string objectClassName,
            string longAliasName, string shortAliasName);

        /// <summary>
        /// Adds an already built description object instead of its separate values, and returns an
        /// IFogTimeSeriesDescription like the other overloads.
        /// </summary>
        IFogTimeSeriesDescription AddDescription(IFogTimeSeriesDescription description);

        int Count { get; }

        IFogTimeSeriesDescription this[int index] { get; }

        int CurrentIndex { get; set; }

        IFogTimeSeriesDescription SelectedDescription { get; }
	}
}
