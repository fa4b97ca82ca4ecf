using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Simplified representation of assignment of runoff source to sanitary/storm inlets.
    /// </summary>
    public interface IHe7SimplifiedRunoffAreaAssignment : IFogRunoffAreaAssignment, IFogClone
    {
        /// <summary>
        /// Gets or sets the sanitary inlet id.
        /// </summary>
        string SanitaryInletId { get; set; }

        /// <summary>
        /// Gets or sets the storm inlet id.
        /// </summary>
        string StormInletId { get; set; }

        /// <summary>
        /// Gets or sets whether sanitary connection is locked.
        /// </summary>
        bool IsSanitaryLocked { get; set; }

        /// <summary>
        /// Gets or sets whether storm connection is locked.
        /// </summary>
        bool IsStormLocked { get; set; }
    }

    /// <summary>
    /// Representation of assignment of runoff source to sanitary/strom connections of pipes
    /// exposes methods to edit the assignement.
    /// </summary>
    public interface IHe7RunoffAreaAssignment : IHe7SimplifiedRunoffAreaAssignment
    {
        /// <summary>
        /// Determines whether it can be assigned column.
        /// </summary>
        bool CanAssignStorm { get; }

        /// <summary>
        /// Determines whether it can be assigned column.
        /// </summary>
        bool CanAssignSanitary { get; }

        /// <summary>
        /// Determines whether it can be assigned column.
        /// </summary>
        bool CanAssignCombined { get; }

        /// <summary>
        /// Updates properties by connection type.
        /// </summary>
        /// <param name="connectionType">Connection type.</param>
        void UpdateByConnectionType(IHe7RunoffSourceConnectionType connectionType);

        /// <summary>
        /// Determines whether assignment is generally the same.
        /// </summary>
        /// <param name="other">Other assignment to be compared with current.</param>
        /// <returns>True if assignment is the same; otherwise, false.</returns>
        bool IsGenerallyTheSame(IHe7SimplifiedRunoffAreaAssignment other);
    }
}
