namespace FOG.Project.Network
{
    /// <summary>
    /// What the end pipes and manholes selection looks for and where: in the whole network or only
    /// in the pipes already selected.
    /// </summary>
    public class SelectEndPipesParameters
    {
        /// <summary>
        /// Whether pipes are selected, so that the search can be limited to them.
        /// </summary>
        public bool CanUsePipeSelection { get; set; }

        public bool UsePipeSelectionOnly { get; set; }

        public bool SelectEndPipes { get; set; }

        public bool SelectEndPipeManholes { get; set; }

        public bool SelectUpperNetworkEnds { get; set; }

        public bool SelectLowerNetworkEnds { get; set; }
    }
}
