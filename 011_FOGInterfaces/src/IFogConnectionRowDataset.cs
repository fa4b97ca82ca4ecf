namespace FOG.Interfaces
{
    /// <summary>
    /// Reads and writes connection rows selected by a query string.
    /// </summary>
    public interface IFogConnectionRowDataset
    {
        /// <summary>
        /// Returns the rows matching the query.
        /// </summary>
        IFogConnectionTableRowCollection GetConnectionTableRows( string query );
        /// <summary>
        /// Writes the given rows back for the rows selected by the query.
        /// </summary>
        void SetConnectionTableRows( IFogConnectionTableRowCollection rows, string query );
        /// <summary>
        /// Creates an empty collection for new rows.
        /// </summary>
        IFogConnectionTableRowCollection CreateNewRowCollection();

        /// <summary>
        /// Opens a session for editing the specified connections.
        /// </summary>
        IFogConnectionRowEditingSession EditConnections( string query );


        /// <summary>
        /// Opens a session for editing all connections in the dataset.
        /// </summary>
        IFogConnectionRowEditingSession EditAllConnections();

        /// <summary>
        /// Opens a session for creating new connections.
        /// </summary>
        IFogConnectionRowEditingSession CreateNewConnections();
    }
}
