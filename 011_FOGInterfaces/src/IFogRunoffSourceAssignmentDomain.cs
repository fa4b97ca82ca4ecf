/*
 * Loads runoff source assignments by inlet or by runoff source into the shared
 * AssignmentCollection. It then creates, looks up or clears assignments there, and the Is...Loaded
 * checks report what has already been appended.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Loads and edits runoff source assignments.
	/// </summary>
	public interface IFogRunoffSourceAssignmentDomain
	{
		IFogRunoffSourceAssignmentCollection AssignmentCollection { get; }
		bool IsInletLoaded(string inletId);
		bool IsRunoffSourceLoaded(string elementName, string runoffSourceId);
		/// <summary>
		/// Each Append method returns a sequence of assignments for the given inlets or sources.
		/// </summary>
		IEnumerable<IFogRunoffSourceAssignment> AppendInlet(string inletId);
		IEnumerable<IFogRunoffSourceAssignment> AppendInlets(IEnumerable<string> inletIds);
		IEnumerable<IFogRunoffSourceAssignment> AppendRunoffSource(string elementName, string runoffSourceId);
		IEnumerable<IFogRunoffSourceAssignment> AppendRunoffSources(string elementName, IEnumerable<string> runoffSourceIds);
		IEnumerable<IFogRunoffSourceAssignment> AppendParticipants(string elementName, IEnumerable<string> runoffSourceIds);
		void ReloadPreservingChanges();
		/// <summary>
		/// One overload builds an assignment from the inlet ID, source element name and source ID,
		/// and the other takes a ready assignment.
		/// </summary>
		IFogRunoffSourceAssignment AddNewAssignment(string inletId, string sourceElementName, string sourceId);
		IFogRunoffSourceAssignment AddNewAssignment(IFogRunoffSourceAssignment assignment);
		IFogRunoffSourceAssignment GetAssignment(string inletId, string sourceElementName, string sourceId);
		void Clear();
		IEnumerable<IFogRunoffSourceAssignment> CollectAllAssignmentsForModifiedRunoffSources();
	}
}
