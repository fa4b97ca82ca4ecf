namespace FOG.Interfaces
{
    /// <summary>
    /// Merges feature selections.
    /// </summary>
    public interface IFogCatchmentMerger
    {
        /// <summary>
        /// The catchment structure to merge within; must be set before merging.
        /// </summary>
        IFogStructure Structure { get; set; }

        /// <summary>
        /// Tells whether the current selection can be merged.
        /// </summary>
        bool CanMergeSelectedFeatures { get; }

        /// <summary>
        /// Merges area with other catchments.
        /// </summary>
        void MergeSelectedAreas();
    }
}
