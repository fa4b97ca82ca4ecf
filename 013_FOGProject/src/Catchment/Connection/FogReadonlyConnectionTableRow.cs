using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection
{
    /// <summary>
    /// Connection table row
    /// </summary>
    public class FogReadonlyConnectionTableRow : IFogReadonlyConnectionTableRow
    {
        /// <summary>
        /// Create connection row
        /// </summary>
        /// <param name="connectionPointName"></param>
        /// <param name="runoffSourceName"></param>
        public FogReadonlyConnectionTableRow(IFogConnectionPointName connectionPointName, IFogRunoffSourceName runoffSourceName)
        {
            // No null checks here; a row with a null source name is later ignored by the read-only
            // collection.
            ConnectionPointName = connectionPointName;
            RunoffSourceName = runoffSourceName;
        }

        /// <summary>
        /// Name of source
        /// </summary>
        public IFogRunoffSourceName RunoffSourceName { get; }

        /// <summary>
        /// Name of connection
        /// </summary>
        public IFogConnectionPointName ConnectionPointName { get; }
}
}
