/*
 * Derives one runoff source's sewer type from the types of the inlets it is assigned to.
 * AnalyzeConnections counts assigned connections per inlet type, then maps that table to a single
 * type and flags more than one connection. If nothing is counted, SewerType stays Unknown.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment
{
    public class He7RunoffSourceSingleConnectionType : IHe7RunoffSourceSingleConnectionType
    {
        public He7RunoffSourceSingleConnectionType()
        {
            SewerType = HeSewerType.Unknown;
        }

        public string RunoffSourceId { get; set; }

        public string ConnectionId { get; private set; }

        public bool IsLocked { get; private set; }

        public HeSewerType SewerType { get; private set; }

        public bool HasMoreThanOneConnection { get; private set; }

        public void AnalyzeConnections(IEnumerable<IFogRunoffSourceAssignment> runoffSourceConnections, Dictionary<string, HeSewerType> connectionPointTypesById)
        {
            var connectionsBySewerType = new Dictionary<HeSewerType, int>();
            foreach (IFogRunoffSourceAssignment connection in runoffSourceConnections)
            {
                // Unassigned rows and inlets missing from the dictionary are skipped and not
                // counted.
                if (connection.IsAssigned &&
                    connectionPointTypesById.TryGetValue(connection.InletId, out HeSewerType sewerType))
                {
                    if(!connectionsBySewerType.ContainsKey(sewerType))
                    {
                        connectionsBySewerType[sewerType] = 0;
                    }
                    // Overwritten for each counted row, so ConnectionId and IsLocked reflect the
                    // last one.
                    ConnectionId = connection.InletId;
                    IsLocked = connection.IsLocked;
                    connectionsBySewerType[sewerType] += 1;
                }
            }
            AnalyzeConnectedInletDistribution(connectionsBySewerType);
        }

        private void AnalyzeConnectedInletDistribution(Dictionary<HeSewerType, int> connectionsBySewerType)
        {
            // Counts connections, not types: two Storm inlets give a sum of 2 and set the flag.
            HasMoreThanOneConnection = connectionsBySewerType.Sum(connectionType => connectionType.Value) > 1;
            // && binds before ||, so the result is Combined if any inlet is Combined, or if
            // Sanitary and Storm occur together; for example, {Sanitary:1, Storm:1} yields
            // Combined.
            if (connectionsBySewerType.ContainsKey(HeSewerType.Combined) ||
                connectionsBySewerType.ContainsKey(HeSewerType.Sanitary) &&
                connectionsBySewerType.ContainsKey(HeSewerType.Storm))
            {
                SewerType = HeSewerType.Combined;
            }
            else if (connectionsBySewerType.ContainsKey(HeSewerType.Sanitary))
            {
                SewerType = HeSewerType.Sanitary;
            }
            else if (connectionsBySewerType.ContainsKey(HeSewerType.Storm))
            {
                SewerType = HeSewerType.Storm;
            }
        }
    }
}
