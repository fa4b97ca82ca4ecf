/*
 * List of runoff source assignments that can be queried by participant, source or inlet ID. It can
 * be cloned, and it replaces in bulk the connections that have the same source and target.
 */
using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Collection of runoff source assignments.
	/// </summary>
	public interface IFogRunoffSourceAssignmentCollection : IFogList<IFogRunoffSourceAssignment>, IEnumerable<IFogRunoffSourceAssignment>, IDisposable
	{
		int Count { get; }
		/// <summary>
		/// Filters by FogRowStatuses, the same status type that rows use for their edit state.
		/// </summary>
		IEnumerable<IFogRunoffSourceAssignment> CollectRowsOfStatus(FogRowStatuses status);
		bool CheckIfCollectionHasBeenUpdated();
		IFogRunoffSourceAssignmentCollection Clone();
		void ReplaceConnectionsWithSameSourceAndTarget(IEnumerable<IFogRunoffSourceAssignment> newConnections);
		IEnumerable<IFogRunoffSourceAssignment> GetAssignmentsForParticipant(string elementName, string id);
		IEnumerable<IFogRunoffSourceAssignment> GetAssignmentsForSource(string elementName, string sourceId);
		IEnumerable<IFogRunoffSourceAssignment> GetAssignmentsForInletId(string inletId);
	}
}
