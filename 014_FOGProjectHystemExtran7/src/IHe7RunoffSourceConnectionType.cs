using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using ESRI.ArcGIS.Geometry;
using FOG.Project.HystemExtran7.Properties;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Represents a general runoff source connection regardless its type.
    /// </summary>
    public interface IHe7RunoffSourceConnectionType
    {
        #region Writeable Properties

        /// <summary>
        /// Gets or sets a reference to the runoff source connection id.
        /// </summary>
        string RunoffSourceId { get; set; }

        /// <summary>
        /// Gets or sets a reference to the sanitary connection id.
        /// </summary>
        string SanitaryConnectionId { get; set; }

        /// <summary>
        /// Gets or sets a reference to the storm connection id.
        /// </summary>
        string StormConnectionId { get; set; }

        /// <summary>
        /// Gets or sets whether sanitary connection is locked.
        /// </summary>
        bool IsSanitaryLocked { get; set; }

        /// <summary>
        /// Gets or sets whether storm connection is locked.
        /// </summary>
        bool IsStormLocked { get; set; }

        /// <summary>
        /// Gets or sets a sewer type.
        /// </summary>
        HeSewerType SewerType { get; set; }

        /// <summary>
        /// Gets or sets a flag determining if the control has multiple connected inlets.
        /// </summary>
        bool HasMultipleConnections { get; set; }

        /// <summary>
        /// Gets or sets a flag determining if the control has multiple connected inlets in a single stormwater or sewage direction.
        /// </summary>
        bool HasInvalidMultipleConnections { get; set; }

        /// <summary>
        /// Analyzed runoff source connections.
        /// </summary>
        /// <param name="runoffSourceConnections">Runoff source connections.</param>
        /// <param name="connectionPointTypesById">Connection points related with sewer type.</param>
        void AnalyzeConnections(IEnumerable<IFogConnectionTableRow> runoffSourceConnections,
                                Dictionary<string, HeSewerType> connectionPointTypesById);

        #endregion
    }
}
