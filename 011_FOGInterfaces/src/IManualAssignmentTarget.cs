using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Interface for a manual assignment target.
    /// </summary>
    public interface IManualAssignmentTarget : IManualAssignmentComponent
    {
        /// <summary>
        /// Runoff source assignment held by this target.
        /// </summary>
        IFogRunoffSourceAssignment Assignment { get; }

        /// <summary>
        /// Settable, so the target can be reassigned to another source.
        /// </summary>
        IManualAssignmentComponent AssignmentSource { get; set; }
    }

    /// <summary>
    /// Interface for a collection of manual assignment targets.
    /// </summary>
    public interface IManualAssignmentTargetComponentCollection : IManualAssignmentComponentCollection, IEnumerable<IManualAssignmentTarget>
    {
        /// <summary>
        /// Source that owns all targets in this collection.
        /// </summary>
        IManualAssignmentSource AssignmentSource { get; }

        void Add(IManualAssignmentTarget target);
    }
}
