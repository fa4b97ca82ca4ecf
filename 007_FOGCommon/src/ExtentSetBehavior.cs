namespace FOG.Common
{
    /// <summary>
    /// How a new map extent is set from an extent to show.
    /// </summary>
    public enum ExtentSetBehavior
    {
        /// <summary>
        /// The map shows the current extent and the given one together.
        /// </summary>
        Greatest
    }
}
