/*
 * Base implementation of the group editing hooks: every hook is empty or returns null, so
 * subclasses override only what they need. ObjectGroupFactory reads through Structure, so
 * Structure must be set first.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Objects
{
    public class FogObjectGroupEditing : IFogObjectGroupEditing
    {
        protected IFogObjectGroupFactory ObjectGroupFactory
        {
            get { return Structure.ObjectGroupFactory; }
        }

        public IFogStructure Structure { get; set; }

        public string GroupName { get; set; }

        public virtual void DoPostSavingActions(IFogElementGroupEditing groupDescription)
        {
        }

        public virtual void DoGroupPreSavingActions(IFogElementGroupEditing groupDescription)
        {
        }

        public virtual void PerformCalculation(string fieldName, IDictionary<int, object> rowValues, IList<int> changedFieldIndices)
        {
        }

        /// <summary>
        /// Null means no validation result by default.
        /// </summary>
        public virtual IFogObjectValidationResult ValidateItemFromGroupEditing(IDictionary<int, object> rowValues)
        {
            return null;
        }

        public virtual void RepairWarnings(IDictionary<int, object> iDictionary, IList<int> changedFieldIndices)
        {
        }
    }
}
