/*
 * Builds a point flow source's runoff area assignment from its dynamic properties, pairing the
 * object ID with its "InletID" value and lock flag for the inherited connection logic.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Connection;


namespace FOG.Project.HystemExtran7.Objects.PointFlowSource
{
    class He7PointSourceObjectConnections : RunoffSource.He7RunoffSourceObjectConnections
    {
        public He7PointSourceObjectConnections(IFogStructure structure, IFogObject fogObject) : base(structure, fogObject) { }

        protected override IHe7SingleRunoffAreaAssignment ReadFactualAssignment()
        {
            // The cast throws InvalidCastException if the object is not an IFogDynamicObject.
            var id = ((IFogDynamicObject)Object).GetValue<string>("InletID");

            return new He7SingleRunoffAreaAssignment(Object.ID)
                {InletId = id, Locked = IsAssignmentLocked};
        }

        /// <summary>
        /// A missing or null "LockedAssignment" value counts as unlocked (false).
        /// </summary>
        private bool IsAssignmentLocked =>
            ((IFogDynamicObject)Object).GetNullableValue<bool>(
                "LockedAssignment").GetValueOrDefault();
    }
}
