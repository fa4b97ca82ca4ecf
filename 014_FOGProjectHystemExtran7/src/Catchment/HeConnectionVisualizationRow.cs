/*
 * A connection line row for He connections. Its constructors pass through to the base, and one of
 * them copies another row.
 */
using FOG.Interfaces;
using FOG.Project.Catchment.Connection;

namespace FOG.Project.HystemExtran7.Catchment
{
    public sealed class HeConnectionVisualizationRow : FogConnectionLineRow
    {
        public HeConnectionVisualizationRow(
            int oid, 
            IFogConnectionPointName connectionPointName, 
            IFogRunoffSourceName runoffSourceName, 
            bool locked,
            bool created = false)
            : base(oid ,connectionPointName, runoffSourceName, locked, created)
        {
        }

        public HeConnectionVisualizationRow(HeConnectionVisualizationRow row)
            : base(row)
        {
        }

        /// <summary>
        /// Returns the same value as the base SourceDatasetName, under an area-oriented name.
        /// </summary>
        public string AreaDatasetName { get { return SourceDatasetName; } }
    }
}
