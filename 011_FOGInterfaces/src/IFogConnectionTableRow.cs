namespace FOG.Interfaces
{
    /// <summary>
    /// One link between a runoff source and a connection point, with change tracking.
    /// </summary>
    public interface IFogConnectionTableRow
    {
        /// <summary>
        /// Clearing this removes the link when the changes are saved.
        /// </summary>
        bool Assigned { get; set; }
        /// <summary>
        /// Set through SetChanged, so that only modified rows are written back.
        /// </summary>
        bool Changed { get; }
        /// <summary>
        /// Indicates if the row is locked for changes.
        /// The locking is applicable only for a limited number of cases.
        /// At the moment the only case when a row can be locked is SIMD when a site being assigned 
        /// lies outside TaskGrid.
        /// </summary>
        bool Locked { get; set; }
        void SetChanged();
        /// <summary>
        /// True for rows that are not stored yet.
        /// </summary>
        bool Created { get; set; }
        /// <summary>
        /// Object ID of the stored row.
        /// </summary>
        int OID { get; set; }

        /// <summary>
        /// The ID and name strings identify the source, the point and the source dataset.
        /// </summary>
        string SourceItemID { get; }
        string ConnectionPointID { get; }
        string SourceDatasetName { get; }
        IFogRunoffSourceName RunoffSource { get; set; }
        IFogConnectionPointName ConnectionPoint { get; set; }
    }
}
