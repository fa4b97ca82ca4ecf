namespace FOG.Project.HystemExtran7.FOG2DTools.AutomaticAssignment
{
    /// <summary>
    /// Codes of the manholes' NetworkType field that make a manhole a candidate for inlets.
    /// </summary>
    public enum ENetworkType : short
    {
        /// <summary>
        /// A node of the source network (code 1).
        /// </summary>
        SourceNetwork = 1,

        /// <summary>
        /// The entry node of the transport network (code 2).
        /// </summary>
        TransportNetEntryNode = 2
    }
}
