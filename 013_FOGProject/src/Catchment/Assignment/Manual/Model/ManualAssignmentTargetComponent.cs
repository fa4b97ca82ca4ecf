/*
 * A target component that keeps the runoff source assignment it was built with. Its
 * AssignmentSource back-reference is left unset by the constructors and is filled in when a target
 * collection adds the target.
 */
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual.Model
{
    [System.Diagnostics.DebuggerDisplay("ID = {ID} | Name = {Element.InternalName}")]
    public sealed class ManualAssignmentTargetComponent : ManualAssignmentComponent, IManualAssignmentTarget
    {
        #region Constructors

        public ManualAssignmentTargetComponent(IFogElement element, string id, IFogRunoffSourceAssignment connection)
            : base(element, id)
        {
            Assignment = connection;
        }

        public ManualAssignmentTargetComponent(
            IFogElement element,
            ISimplifiedRowName name, IFogRunoffSourceAssignment connection) : base(element, name)
        {
            Assignment = connection;
        }

        #endregion

        #region IManualAssingmentTarget Implementation

        /// <summary>
        /// Reassigned each time the target is added to a collection, so the last owner wins.
        /// </summary>
        public IManualAssignmentComponent AssignmentSource { get; set; }
        public IFogRunoffSourceAssignment Assignment { get; }
        #endregion
    }
}
