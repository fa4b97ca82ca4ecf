/*
 * Abstract base for the group-editing variant of a runoff dataset. It gathers assignments from a
 * group edit for objects whose assignment changed. Subclasses decide what counts as changed, which
 * inlet ids an object has, how to reset it and how to build its assignment.
 */
using System.Linq;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	internal abstract class He7RunoffObjectDatasetForGroupEditing : IHe7RunoffObjectDatasetForGroupEditing
	{
		public IFogStructure Structure { get; set; }

		public abstract bool IsAssignmentChanged(IFogGroupEditedObject groupEditedObject);

		public abstract IEnumerable<string> GetInletIds(IFogGroupEditedObject groupEditedObject);

		#region Collecting

		public IEnumerable<IHe7RunoffAreaAssignment> StoreExistingAssignments(IFogElementGroupEditing groupDescription)
		{
			// Only objects with the Changed flag whose assignment also changed are converted.
			// ToList evaluates the query once, at call time.
			return groupDescription.Objects
					.Where(o => o.Changed && IsAssignmentChanged(o))
					.Select(o => CreateAssignment(o))
					.ToList();
		}

		#endregion

		#region Assignment

		public abstract void ResetAssignment(IFogGroupEditedObject groupEditedObject);
		protected abstract IHe7RunoffAreaAssignment CreateAssignment(IFogGroupEditedObject groupEditedObject);

		#endregion
	}
}
