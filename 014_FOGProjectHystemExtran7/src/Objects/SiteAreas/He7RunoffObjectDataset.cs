/*
 * Abstract base for runoff object datasets that holds the project structure. Subclasses state
 * which sewer types are compatible with a search target field and whether an object can be or is
 * assigned. They also copy an assignment into an object and read one back from it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
	internal abstract class He7RunoffObjectDataset : IHe7RunoffObjectDataset
	{
		public IFogStructure Structure { get; set; }

		public abstract IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTarget(IFogObject fogObject, string targetField);

		public abstract IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTargetField(string targetField);

		public abstract bool CanAssign(IFogObject fogObject);

		public abstract bool IsAssigned(IFogObject fogObject);

		/// <summary>
		/// Writes a given assignment into the object; StoreExistingAssignment is the reverse and
		/// builds an assignment from the object.
		/// </summary>
		public abstract void ApplyExistingAssignment(IFogObject fogObject, IHe7RunoffAreaAssignment assignment);

		public abstract IHe7RunoffAreaAssignment StoreExistingAssignment(IFogObject fogObject);
	}
}
