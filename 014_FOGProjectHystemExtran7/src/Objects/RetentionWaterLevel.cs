namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// How a throttle's retention water level is given; stored as short.
    /// </summary>
    public enum RetentionWaterLevel : short
    {
        /// <summary>
        /// An absolute water level.
        /// </summary>
        Absolute = 0,
        /// <summary>
        /// A rise over the throttle, so the flow curve is given by water level difference.
        /// </summary>
        Rise = 1,
    }
}
