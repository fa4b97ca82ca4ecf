/*
 * Builds the inlet assignment of a sanitary catchment from its stored properties, giving the base
 * connection logic the inlet ID and lock state.
 */
using System;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.SanitaryCatchment
{
    internal class He7SanitaryObjectConnections : He7RunoffSourceObjectConnections
    {
        public He7SanitaryObjectConnections(IFogStructure structure, IFogObject fogObject) : base(structure, fogObject)
        {
        }

        protected override IHe7SingleRunoffAreaAssignment ReadFactualAssignment()
        {
            // A missing inlet ID is passed on unchanged as the assignment's InletId.
            string inletId = ((IFogDynamicObject)Object).GetValue<string>("InletID");
            return new He7SingleRunoffAreaAssignment(Object.ID)
            {
                InletId = inletId,
                Locked = IsAssignmentLocked
            };
        }

        /// <summary>
        /// Only a stored true counts as locked; false or null both give an unlocked assignment.
        /// </summary>
        private bool IsAssignmentLocked => ((IFogDynamicObject)Object).GetNullableValue<bool>("LockedAssignment") == true;
    }
}
