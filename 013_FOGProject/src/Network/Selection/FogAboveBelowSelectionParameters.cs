namespace FOG.Project.Network.Selection
{
    /// <summary>
    /// Options for tracing a selection up or down the network from one start pipe.
    /// </summary>
    public class FogAboveBelowSelectionParameters
    {
        /// <summary>
        /// True if we should follow the above orientation and false for the below.
        /// </summary>
        public bool IsAboveDirectionSelected { get; set; } = true;

        /// <summary>
        /// If true stop the selection once we reach a structure.
        /// </summary>
        public bool StopOnStructure { get; set; }

        /// <summary>
        /// Starting pipe for the selection.
        /// </summary>
        public int StartPipeOid { get; set; }

        /// <summary>
        /// If true, it will select the entirity of the subnetwork regardless of any selection criteria.
        /// </summary>
        public bool SelectEntireSubnetwork { get; set; }
    }
}
