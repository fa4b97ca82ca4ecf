using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.Catchment
{
    /// <summary>
    /// A realtime data source for project manager controls of a catchment.
    /// </summary>
    internal class He7CatchmentObjectDataset : He7RunoffObjectDataset
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7CatchmentObjectDataset"/> class.
        /// </summary>
        /// <param name="structure">The structure.</param>
        public He7CatchmentObjectDataset(IFogStructure structure) : base(structure) { }

        /// <summary>
        /// Gets all connectores that can be assigned to the combination of a given object and target field.
        /// </summary>
        /// <param name="fogObject">The object in whichever context the assignment is made.</param>
        /// <param name="targetField">The field to which to assignment is made</param>
        /// <returns>IEnumerable of HESewerType</returns>
        public override IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTarget(IFogObject fogObject, string targetField)
        {
            // The object is ignored; compatibility depends only on the target field.
            return GetCompatibleConnectionTypesForSearchTargetField(targetField);
        }

        /// <summary>
        /// Gets all connectores that can be assigned to the given target field.
        /// </summary>
        /// <param name="targetField">The field to which to assignment is made</param>
        /// <returns>IEnumerable of HESewerType</returns>
        public override IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTargetField(string targetField)
        {
            // Every target field accepts combined, sanitary and storm pipes. Sanitary inlets are
            // reported later, during group-edit validation.
            return new [] { HeSewerType.Combined, HeSewerType.Sanitary, HeSewerType.Storm };
        }

        /// <summary>
        /// Checks whether or not assignment to a given object is possible.
        /// </summary>
        /// <param name="fogObject">The object.</param>
        /// <returns>Boolean indicating whether the object can be assigned.</returns>
        public override bool CanAssign(IFogObject fogObject)
        {
            // No catchment is excluded from assignment.
            return true;
        }

        /// <summary>
        /// Checks whether or not a given object has a set assignment.
        /// </summary>
        /// <param name="fogObject">The object.</param>
        /// <returns>Boolean indicating whether the object is assigned already.</returns>
        public override bool IsAssigned(IFogObject fogObject)
        {
            // Only the storm inlet counts; a treatment alone does not make the catchment assigned.
            return !string.IsNullOrEmpty((string)fogObject.GetValue("StormInletID"));
        }
        
    }
}
