namespace FOG.Interfaces
{
    /// <summary>
    /// Engine for catchment editing as the catchment creators and statistics use it: it tells how
    /// catchments relate to connection points, reads and writes connection table rows and
    /// calculates the catchments.
    /// </summary>
    public interface IFogCatchmentEngine
    {
        FogCatchmentRelationshipType CatchmentRelationshipType { get; }

        IFogConnectionTableRowCollection GetConnectionTableRows(string query);

        void SetConnectionTableRows(IFogConnectionTableRowCollection rows, string query);

        /// <summary>
        /// Calculates the catchments; the parameters say for example whether only the selection
        /// is taken ("UseSelection").
        /// </summary>
        void Calculate(ISimpleParametersDictionary parameters);
    }
}
