using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Extension.Network.Design {
    /// <summary>
    /// The smaller, read-only part of the map context, giving only the spatial reference and units.
    /// </summary>
    internal interface IWeakMapCooperationContext {
        /// <summary>
        /// Gets the map spatial reference.
        /// </summary>
        /// <value>The map spatial reference.</value>
        ISpatialReference MapSpatialReference { get; }
        /// <summary>
        /// Gets the current map units.
        /// </summary>
        /// <value>The map units.</value>
        esriUnits MapUnits { get; }
    }
}
