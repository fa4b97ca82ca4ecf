/*
 * Reads, compares and resets the runoff area assignments of objects taking part in group editing.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
	public interface IFogRunoffObjectDatasetForGroupEditing
	{
		IEnumerable<IFogRunoffAreaAssignment> ReadExistingAssignments(IFogElementGroupEditing groupDescription);
		bool IsAssignmentChanged(IFogGroupEditedObject groupEditedObject);
		void ResetAssignment(IFogGroupEditedObject groupEditedObject);
	}
}
