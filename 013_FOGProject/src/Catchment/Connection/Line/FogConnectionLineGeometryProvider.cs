using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.Catchment.Connection.Line
{
    /// <summary>
    /// Provides Connection Lines geometry
    /// </summary>
    public class FogConnectionLineGeometryProvider
    {
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="structure"></param>
        public FogConnectionLineGeometryProvider(IFogStructure structure)
        {
            if (structure == null)
            {
                throw new ArgumentNullException("structure");
            }
            m_structure = structure;
            if (structure == null)
            {
                throw new ArgumentNullException("structure");
            }
            m_geometryConstructor = new FogConnectionLineGeometryConstructor(structure);
        }

        /// <summary>
        /// Create geometry for connection row
        /// </summary>
        /// <param name="connection"></param>
        public void Build(IFogConnectionTableRow connection)
        {
            Build(new[] { connection });
        }

        /// <summary>
        /// Update connections that exist in the project
        /// </summary>
        /// <param name="connections"></param>
        public void Build(IFogConnectionTableRow[] connections)
        {
            // get rows that have valid source and target
            var validConnections = connections.Where(IsValidConnection).ToArray();

            // find sources and their geometries
            var sourceGeometriesByName = ReadGeometriesAsIs(
                validConnections.Select(c => c.RunoffSource).Distinct());

            // find targets and their geometries
            var targetGeometriesByName = ReadGeometriesAsIs(
                validConnections.Select(c => c.ConnectionPoint).Distinct());

            // build connections
            foreach (var connection in connections)
            {
                // find source geometry
                IGeometry sourceGeometry = null;
                if (connection.RunoffSource != null)
                {
                    sourceGeometriesByName.TryGetValue(connection.RunoffSource, out sourceGeometry);
                }

                // find target geometry
                IGeometry targetBasePointGeometry = null;
                if (connection.ConnectionPoint != null)
                {
                    targetGeometriesByName.TryGetValue(connection.ConnectionPoint, out targetBasePointGeometry);
                }
                // build line
                var outputGeometry = m_geometryConstructor.CreateConnectionGeometry(
                    sourceGeometry,
                    targetBasePointGeometry);

                // save results
                ((IFogConnectionLineRow)connection).Geometry = outputGeometry;
            }
        }

        /// <summary>
        /// Has specified names
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static bool IsValidConnection(IFogConnectionTableRow c)
        {
            // A target dataset name may be empty, because it falls back to the connection point
            // element when read.
            return !string.IsNullOrEmpty(c.RunoffSource?.ID) &&
                   !string.IsNullOrEmpty(c.RunoffSource.DatasetName) &&
                   !string.IsNullOrEmpty(c.ConnectionPoint?.ID);
        }

        /// <summary>
        /// Read geometry for specified runoff source names
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        private Dictionary<IFogRunoffSourceName, IGeometry> ReadGeometriesAsIs(IEnumerable<IFogRunoffSourceName> names)
        {
            // Grouping by dataset means each source layer is queried once for all its IDs.
            var namesByDataset = names.ToLookup(n => n.DatasetName);
            var result = new Dictionary<IFogRunoffSourceName, IGeometry>();

            // we group names by dataset to avoid twice iteration
            foreach (var nameDatasetGroup in namesByDataset)
            {
                var datasetName = nameDatasetGroup.Key;
                var sourceElement = m_structure.GetElementByDatabaseName(datasetName);

                // find single dataset
                var geometriesById = ReadGeometryAsIs(sourceElement, nameDatasetGroup.Select(n => n.ID));

                // place filteres values
                foreach (var connect in nameDatasetGroup)
                {
                    IGeometry geometry;
                    // IDs not found in the layer are left out, so those connections get empty
                    // geometry.
                    if (geometriesById.TryGetValue(connect.ID, out geometry))
                    {
                        // Add would throw on a duplicate name, but the names come from Distinct
                        // upstream.
                        result.Add(connect, geometry);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Read geometry for specified connection point row names
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        private Dictionary<IFogConnectionPointName, IGeometry> ReadGeometriesAsIs(IEnumerable<IFogConnectionPointName> names)
        {
            var connectionPointElement = m_structure["ConnectionPoint"];
            // Targets with no dataset name are read from the ConnectionPoint element.
            var namesByDataset = names.ToLookup(n => string.IsNullOrEmpty(n.DatasetName) ? connectionPointElement.DBName : n.DatasetName);
            var result = new Dictionary<IFogConnectionPointName, IGeometry>();

            // we group names by dataset to avoid twice iteration
            foreach (var nameDatasetGroup in namesByDataset)
            {
                var datasetName = nameDatasetGroup.Key;
                var sourceElement = m_structure.GetElementByDatabaseName(datasetName);

                // find single dataset
                var geometriesById = ReadGeometryAsIs(sourceElement, nameDatasetGroup.Select(n => n.ID));

                // place filteres values
                foreach (var connect in nameDatasetGroup)
                {
                    IGeometry geometry;
                    if (geometriesById.TryGetValue(connect.ID, out geometry))
                    {
                        result.Add(connect, geometry);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Read one element geometry and put it into dictionary
        /// </summary>
        /// <param name="element"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        private Dictionary<string, IGeometry> ReadGeometryAsIs(IFogElement element, IEnumerable<string> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("ids");
            }
            var result = new Dictionary<string, IGeometry>();

            // An unknown dataset name gives no element, and its names simply get no geometry.
            if (element == null)
            {
                return result;
            }
            // Only the ID field and the shape are fetched, filtered to the requested IDs.
            var filterByNames = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(
                    element, true, true,
                    element.Fields.IDFieldName
                ),
                FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, ids)
            );
            using (var cursor = element.Search(filterByNames))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    var name = element.GetRowValue<string>(feature, element.Fields.IDFieldName);
                    // Stores the anchor point, not the raw shape, so geometries returned are
                    // already points. A repeated ID keeps the last feature.
                    if (feature.Shape == null || feature.Shape.IsEmpty)
                    {
                        continue;
                    }
                    result[name] = m_geometryConstructor.CreateConnectionLineAnchorPoint(feature.Shape);
                }
            }
            return result;
        }

        /// <summary>
        /// Calculate case
        /// </summary>
        private readonly IFogStructure m_structure;
        /// <summary>
        /// Calculate connection geometry
        /// </summary>
        private readonly FogConnectionLineGeometryConstructor m_geometryConstructor;
    }
}
