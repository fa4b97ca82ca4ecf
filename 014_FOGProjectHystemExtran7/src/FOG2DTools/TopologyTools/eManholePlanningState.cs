namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    /// <summary>
    /// Codes of the manholes' PlanningState field that tell how a manhole stands to the 2D
    /// coupling, in the order of ExtranInterface.DataObjectsEnums.EPlanningState.
    /// </summary>
    public enum eManholePlanningState : short
    {
        /// <summary>
        /// Manhole inserted as coupling manhole.
        /// </summary>
        INSERTED = 1,

        /// <summary>
        /// Coupling manhole that was present already.
        /// </summary>
        EXISTING = 2,

        /// <summary>
        /// Manhole taken out of the coupling.
        /// </summary>
        REMOVED = 3
    }
}
