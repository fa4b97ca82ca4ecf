/*
 * Reads a catchment's current runoff assignment from its stored attributes, supplying the read
 * step that the base runoff-source connections class leaves abstract.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.Catchment
{
    internal class He7CatchmentObjectConnections : He7RunoffSourceObjectConnections
    {
        #region "methods"

        public He7CatchmentObjectConnections(IFogStructure structure, IFogObject fogObject) : base(structure, fogObject)
        {
        }

        protected override IHe7SingleRunoffAreaAssignment ReadFactualAssignment()
        {
            var inletId = Object.GetValue<string>("StormInletID");
            // The assignment is keyed by the object's own ID and carries the stored inlet
            // reference and lock flag.
            return new He7SingleRunoffAreaAssignment(Object.ID)
            {
                InletId = inletId,
                Locked = IsAssignmentLocked
            };
        }

        #endregion

        #region "poperties"

        /// <summary>
        /// A missing or null LockedAssignment value counts as unlocked (false).
        /// </summary>
        private bool IsAssignmentLocked => Object.GetNullableValue<bool>("LockedAssignment").GetValueOrDefault();

        #endregion
    }
}
