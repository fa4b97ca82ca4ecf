using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.Objects.RunoffSource
{
    /// <summary>
    /// Base for runoff datasets edited in a group; subclasses decide which edited objects carry a
    /// changed assignment and how that assignment is built and reset.
    /// </summary>
    public abstract class FogRunoffObjectDatasetForGroupEditing : IFogRunoffObjectDatasetForGroupEditing
    {
        protected FogRunoffObjectDatasetForGroupEditing(IFogStructure structure)
        {
            #region Check params

            // A structure is required; derived classes read it through Structure.
            if (structure == null)
                throw new ArgumentNullException("structure");

            #endregion

            this.Structure = structure;
        }

        /// <summary>
        /// Structure
        /// </summary>
        protected IFogStructure Structure { get; private set; }

        #region IFogRunoffObjectDatasetForGroupEditing implementation

        /// <summary>
        /// Reads existing assignments for object in group description
        /// </summary>
        /// <param name="groupDescription">Group description</param>
        /// <returns>Assignments</returns>
        public IEnumerable<IFogRunoffAreaAssignment> ReadExistingAssignments(IFogElementGroupEditing groupDescription)
        {
            // Only objects flagged Changed are tested further. ToList makes CreateAssignment run
            // once per object here instead of again on each enumeration.
            return (from o in groupDescription.Objects
                    where o.Changed && IsAssignmentChanged(o)
                    select CreateAssignment(o)).ToList();
        }

        #endregion

        #region Abstract methods

        /// <summary>
        /// Checks if any data in group description related to this runoff object
        /// was modified
        /// </summary>
        /// <param name="groupEditedObject">Group editing object</param>
        /// <returns>true if modified, otherwise - false</returns>
        public abstract bool IsAssignmentChanged(IFogGroupEditedObject groupEditedObject);

        /// <summary>
        /// Properly resets assignment on given element. This method will be called
        /// after editing transaction was saved.
        /// </summary>
        /// <param name="groupEditedObject">Group description object</param>
        public abstract void ResetAssignment(IFogGroupEditedObject groupEditedObject);

        /// <summary>
        /// Creates assignment based on given element
        /// </summary>
        /// <param name="groupEditedObject">Group editing object</param>
        /// <returns>Assignment</returns>
        protected abstract IFogRunoffAreaAssignment CreateAssignment(IFogGroupEditedObject groupEditedObject);

        #endregion
    }
}
