/*
 * Reads a site area's current inlet assignment and lock flag from the object's stored values, for
 * use by the base runoff-source connection class.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
    internal class He7SiteAreaObjectConnections : He7RunoffSourceObjectConnections
    {
        public He7SiteAreaObjectConnections(IFogStructure structure, IFogObject fogObject) : base(structure, fogObject)
        {
        }

        protected override IHe7SingleRunoffAreaAssignment ReadFactualAssignment()
        {
            var inletId = Object.GetValue<string>("StormInletID");

            // The assignment is keyed by this area's own ID and carries the inlet read above.
            return new He7SingleRunoffAreaAssignment(Object.ID)
            {
                InletId = inletId, 
                Locked = IsAssignmentLocked
            };
        }

        /// <summary>
        /// An absent LockedAssignment value counts as unlocked, because the nullable result
        /// defaults to false.
        /// </summary>
        private bool IsAssignmentLocked => Object.GetNullableValue<bool>("LockedAssignment").GetValueOrDefault();
    }
}
