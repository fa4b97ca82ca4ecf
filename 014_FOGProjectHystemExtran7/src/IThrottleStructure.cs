using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// /// This is the IThrottleStructure interface.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IStructureObject" />
    /// <seealso cref="FOG.Interfaces.IFogNetworkPathStructure" />
    /// <seealso cref="FOG.Interfaces.INetworkIdentifiable" />
    internal interface IThrottleStructure : IStructureObject, IFogNetworkPathStructure, INetworkIdentifiable
    {
        /// <summary>
        /// Gets or sets the bottom line.
        /// </summary>
        double BottomLine { get; set; }
    }
}
