namespace FOG.Interfaces
{
    /// <summary>
    /// Extends profile area with properties for synchronization. The synchronized physical extent is
    /// determined prior to all other properties by involved layers if <see cref="SynchronizeByDataset"/> is set
    /// to <c>true</c>. Otherwise by a fixed value if <see cref="SynchronizeByExtent"/> is set to <c>true</c>.
    /// Otherwise it keeps its defined values and has a unique extent.
    /// </summary>
    public interface IIndependentProfileGraphicElement : IProfileGraphicElement
    {
        /// <summary>
        /// Gets or sets whether the physical extent is determined by the involved layers' physical extent.
        /// This flag has the highest priority. In this case independent dataset has to be order.
        /// </summary>
        bool SynchronizeByDataset { get; set; }

        /// <summary>
        /// Gets or sets whether the physical extent is determined by the fixed extent. Has higher priority than
        /// <see cref="IIndependentProfileGraphicElement.PhysicalExtent"/> but lower than <see cref="SynchronizeByDataset"/>.
        /// </summary>
        bool SynchronizeByExtent { get; set; }

        /// <summary>
        /// Gets or sets the profile source with horizontal extent to be mirrored. Has to be set together with
        /// synchronization enabled.
        /// </summary>
        IProfileMirrorSource MirrorSource { get; set; }

        /// <summary>
        /// Sets the drawers factory.
        /// </summary>
        IProfileDrawersFactory DrawersFactory { set;}

    }
}
