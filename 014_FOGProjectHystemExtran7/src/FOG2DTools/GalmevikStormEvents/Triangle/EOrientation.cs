namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents.Triangle
{
    /// <summary>
    /// The orientation.
    /// </summary>
    public enum EOrientation
    {
        /// <summary>
        /// The points are on the same line.
        /// </summary>
        Colinear = 0,

        /// <summary>
        /// The points are clockwise.
        /// </summary>
        Clockwise = 1,

        /// <summary>
        /// The points are counter clockwise.
        /// </summary>
        Counterclockwise = 2,
    }
}
