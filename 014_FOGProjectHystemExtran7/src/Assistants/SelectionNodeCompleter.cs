/*
 * Adds the end manholes of the selected pipes to a node set, querying the Pipe layer once for all
 * given PipeIDs.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class SelectionNodeCompleter
    {
        private readonly IFogStructure m_structure;

        public SelectionNodeCompleter(IFogStructure structure)
        {
            m_structure = structure;
        }

        /// <summary>
        /// Complete the pipe selection with missing nodes.
        /// </summary>
        public void CompleteNodes(HashSet<string> edges, HashSet<string> nodes)
        {
            // With no edges nothing is queried, and nodes stay as given.
            if (edges.Any())
            {
                var pipeLayer = m_structure["Pipe"];
                // Restricts the query to rows whose PipeID is in edges.
                var pipeIdsClause = FogQueryConstructor.IdFieldInList(pipeLayer, "PipeID", edges);
                var edgeFilter = GdbUtils.CreateQueryFilter(string.Empty, pipeIdsClause);

                // PipeIDs not found in the layer add nothing.
                using (var pipeCursor = FOGCursor.MakeSearchCursor(pipeLayer, edgeFilter))
                {
                    foreach (var pipeRow in pipeCursor.Rows)
                    {
                        var fromNodeName = pipeLayer.GetRowValue<string>(pipeRow, "FromManholeID");
                        // Null or empty manhole IDs are skipped, and nodes is changed in place.
                        // Example: edges {P1}, with P1 running from M1 to M2, turns nodes {M1}
                        // into {M1, M2}.
                        if (!string.IsNullOrEmpty(fromNodeName) && !nodes.Contains(fromNodeName))
                        {
                            nodes.Add(fromNodeName);
                        }

                        var toNodeName = pipeLayer.GetRowValue<string>(pipeRow, "ToManholeID");
                        if (!string.IsNullOrEmpty(toNodeName) && !nodes.Contains(toNodeName))
                        {
                            nodes.Add(toNodeName);
                        }
                    }
                }
            }
        }
    }
}
