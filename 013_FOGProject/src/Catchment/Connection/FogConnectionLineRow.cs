/*
 * Adds line, connection-point and area geometries to a connection table row; both constructors
 * only forward to the base row.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection {
    public abstract class FogConnectionLineRow: FogConnectionTableRow, IFogConnectionLineRow {
        public IGeometry Geometry { get; set; }

        public IGeometry ConnectionPointGeometry { get; set; }

        public IGeometry AreaGeometry { get; set; }

        protected FogConnectionLineRow(int oid, IFogConnectionPointName connectionPointName, IFogRunoffSourceName runoffSource, bool locked, bool created) : base(oid, connectionPointName, runoffSource, locked, created) {

        }

        /// <summary>
        /// The copy leaves all three geometries null and Created false.
        /// </summary>
        protected FogConnectionLineRow(FogConnectionLineRow row) : base(row)
        {
        }
    }
}
