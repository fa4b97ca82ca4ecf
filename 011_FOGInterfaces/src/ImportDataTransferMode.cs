namespace FOG.Interfaces
{
    /// <summary>
    /// Values are stored as numbers, so existing numbers must not be renumbered.
    /// </summary>
    public enum ImportDataTransferMode
    {
        /// <summary>
        /// all selected.
        /// </summary>
        All = 0,

        /// <summary>
        /// only new objects will be added.
        /// </summary>
        AddNew = 1,

        /// <summary>
        /// only not new objects will be updated.
        /// </summary>
        UpdateExisting = 2,

        /// <summary>
        /// replace.
        /// </summary>
        Replace = 3
    }
}
