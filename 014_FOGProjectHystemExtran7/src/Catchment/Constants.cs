namespace FOG.Project.HystemExtran7.Catchment

{
    /// <summary>
    /// The set of catchments for calculating areas
    /// </summary>
    internal enum ECatchmentSet
    {
        /// <summary>
        /// Calculate for all catchments.
        /// </summary>
        All,

        /// <summary>
        /// Calculate for only the selected catchments.
        /// </summary>
        Selected,

        /// <summary>
        /// Calculate for only the catchments in the current extent of the map.
        /// </summary>
        MapExtent,
    }

    /// <summary>
    /// The enumeration of possible types of filling areas
    /// </summary>
    public enum He7CatchmentFillingAreaType
    {
        /// <summary>
        /// Indicates filling surface of type Building
        /// </summary>
        Building = 0x1, // 1

        /// <summary>
        /// Indicates filling surface of type Road
        /// </summary>
        Road = 0x2, // 2

        /// <summary>
        /// Indicates filling surface of type Green
        /// </summary>
        Green = 0x3, // 3

        /// <summary>
        /// Indicates filling surface of type Water
        /// </summary>
        Water = 0x4 // 4
    }
}
