/*
 * Plain mutable holder pairing a string id with an ArcGIS point and an optional sewer type, none
 * of them validated.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.ConnectionLines {
    internal class ConnectionComponent {

        #region constructors

        public ConnectionComponent(string id) { Id = id; }

        public ConnectionComponent() { }

        #endregion constructors

        public string Id { get; set; }
        public IPoint Shape { get; set; }
        /// <summary>
        /// Null until a sewer type is assigned.
        /// </summary>
        public HeSewerType? SewerType { get; set; }
    }
}
