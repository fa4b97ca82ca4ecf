using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Accumulated results of batch runoff source assignment; results from several runs can be
	/// merged with Add.
	/// </summary>
	public interface IFogBatchRunoffSourceAssignerResults
	{
		/// <summary>
		/// Adds results from the old results collection.
		/// </summary>
		void Add(IFogBatchRunoffSourceAssignerResults otherResult);

		/// <summary>
		/// Contains hash of runoff source node names (source highlighting objects) versus OIDs.
		/// </summary>
		IDictionary<string, IList<int>> NewlyCreatedOids { get; }

		/// <summary>
		/// Sets collected OID's obtained during automatic assignemnt.
		/// </summary>
		/// <param name="newlyCreatedOids">Dictionary of source names connected to OIDs of assigned catchments.</param>
		void AddNewlyCreatedOids(IDictionary<string, IList<int>> newlyCreatedOids);

		/// <summary>
		/// Sets this flag when sources with empty names are encountered. Otherwise the flag retains its last value.
		/// </summary>
		bool WereSourcesWithEmptyNamesFoundAndIgnored { get; set; }

		/// <summary>
		/// Passes the collected flags, such as skipped unnamed sources, on to a report collector.
		/// </summary>
		void SubmitReport(IFogAutomaticAssignmentReportCollector reportCollector);
	}
}
