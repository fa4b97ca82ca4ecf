using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    /// <summary>
    /// Base for runoff datasets used in group editing. ReadExistingAssignments keeps the group's
    /// objects that are flagged Changed and whose assignment the subclass reports as changed, then
    /// turns each one into an assignment through the subclass's CreateAssignment.
    /// </summary>
    internal abstract class He7RunoffObjectDatasetForGroupEditing : IHe7RunoffObjectDatasetForGroupEditing
    {
        public IFogStructure Structure { get; set; }

        public IEnumerable<IHe7RunoffAreaAssignment> ReadExistingAssignments(IFogElementGroupEditing groupDescription)
        {
            // ToList runs the filters and CreateAssignment immediately, so later changes to the
            // group's objects do not alter the returned list.
            return groupDescription.Objects.
                    Where(o => o.Changed).
                    Where(IsAssignmentChanged).
                    Select(CreateAssignment).
                    ToList();
        }

        public abstract bool IsAssignmentChanged(IFogGroupEditedObject groupEditedObject);

        public abstract IEnumerable<string> GetInletIds(IFogGroupEditedObject groupEditedObject);

        public abstract void ResetAssignment(IFogGroupEditedObject groupEditedObject);

        protected abstract IHe7RunoffAreaAssignment CreateAssignment(IFogGroupEditedObject groupEditedObject);

    }
}
