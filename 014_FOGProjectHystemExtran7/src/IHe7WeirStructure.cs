using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// /// This is the IHe7WeirStructure interface.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IStructureObject" />
    /// <seealso cref="FOG.Interfaces.IFogNetworkPathStructure" />
    /// <seealso cref="FOG.Interfaces.INetworkIdentifiable" />
    /// <seealso cref="FOG.Project.HystemExtran7.IHe7TopLevelDependentStructure" />
    internal interface IHe7WeirStructure : IStructureObject, IFogNetworkPathStructure, INetworkIdentifiable,
        IHe7TopLevelDependentStructure
    {
        /// <summary>
        /// Gets or sets the chamber level.
        /// </summary>
        double ChamberLevel { get; set; }

        /// <summary>
        /// Gets or sets the crest level.
        /// </summary>
        double CrestLevel { get; set; }
    }
}
