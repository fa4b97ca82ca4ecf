using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
    /// <summary>
    /// Base group editing of an object group with no-op hooks; a project type overrides what its
    /// objects need. Validation returns null, meaning no result, and no field is recalculated.
    /// </summary>
    public class FogObjectGroupEditing : IFogObjectGroupEditing, IFogObjectGroupEditingImpl
    {
        protected IFogObjectGroupFactory ObjectGroupFactory
        {
            get { return Structure.ObjectGroupFactory; }
        }

        public IFogStructure Structure { get; set; }

        public string GroupName { get; set; }

        public virtual void OnSaving(IFogElementGroupEditing groupDescription)
        {
        }

        public virtual void OnSaved(IFogElementGroupEditing groupDescription)
        {
        }

        /// <summary>
        /// Returns the internal names of the fields changed by the calculation after the given field
        /// was edited.
        /// </summary>
        public virtual string[] PerformCalculation(string fieldName, FogGroupEditedObject item)
        {
            return new string[0];
        }

        public virtual IFogObjectValidationResult ValidateItemFromGroupEditing(IFogGroupEditedObject groupEditedObject)
        {
            return null;
        }

        public virtual void RepairWarnings(IDictionary<int, object> iDictionary, IList<int> changedFieldIndices)
        {
        }

        public virtual void PrepareValidation()
        {
        }
    }
}
