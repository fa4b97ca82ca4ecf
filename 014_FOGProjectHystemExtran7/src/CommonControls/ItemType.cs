namespace FOG.Project.HystemExtran7.CommonControls
{
    /// <summary>
    /// The types of listed items.
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// A model item.
        /// </summary>
        ModelItem,

        /// <summary>
        /// A result item.
        /// </summary>
        ResultItem,

        /// <summary>
        /// A model definition item.
        /// </summary>
        ModelDefinitionItem,

        /// <summary>
        /// A rain series item.
        /// </summary>
        RainSeriesItem,
    }
}
