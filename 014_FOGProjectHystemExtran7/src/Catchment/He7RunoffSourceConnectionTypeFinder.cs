/*
 * Shared base for runoff source connection finders. Structure must be set before use, because it
 * supplies the connection point element for the type lookup and the catchment engine.
 * CollectSingleRunoffSourceConnectionTypes builds one analysed entry per source id from a
 * dictionary of inlet types.
 */
using FOG.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.Catchment
{
    internal abstract class He7RunoffSourceConnectionTypeFinder
    {
        protected He7RunoffSourceConnectionTypeFinder()
        {
            ConnectionPointTypeFinder = new HeConnectionPointsSewerTypeFinder();
        }

        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Throws InvalidCastException if Structure.Catchment is not a He7CatchmentEngine.
        /// </summary>
        protected He7CatchmentEngine Catchment => (He7CatchmentEngine) Structure.Catchment;

        private HeConnectionPointsSewerTypeFinder ConnectionPointTypeFinder { get; set; }

        protected Dictionary<string, HeSewerType> CollectConnectionPointTypes(IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            // Takes the inlet ids of all assignments, assigned or not, and removes duplicates
            // before the query.
            IEnumerable<string> connectionPointsInvolved = assignments.Select(connection => connection.InletId).Distinct();
            return GetConnectionPointTypes(connectionPointsInvolved);
        }

        protected Dictionary<string, HeSewerType> GetConnectionPointTypes(IEnumerable<string> connectionPointsInvolved)
        {
            // Set again on every call so the finder always queries the current Structure's
            // connection point element.
            ConnectionPointTypeFinder.ConnectionPointElement = Structure["ConnectionPoint"];
            return ConnectionPointTypeFinder.GetConnectionPointTypes(connectionPointsInvolved);
        }

        protected static IEnumerable<IHe7RunoffSourceSingleConnectionType> CollectSingleRunoffSourceConnectionTypes(
            IEnumerable<string> runoffSourceIds,
            Dictionary<string, HeSewerType> connectionPointTypesById,
            IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            var singleRunoffSourceConnections = new List<IHe7RunoffSourceSingleConnectionType>();
            foreach (string runoffSourceId in runoffSourceIds)
            {
                // ToList fixes this source's rows so AnalyzeConnections reads a finished list
                // instead of filtering again.
                IEnumerable<IFogRunoffSourceAssignment> runoffSourceConnections = assignments.Where(a => a.SourceId == runoffSourceId).ToList();
                var singleConnectionType = new He7RunoffSourceSingleConnectionType { RunoffSourceId = runoffSourceId };
                singleConnectionType.AnalyzeConnections(runoffSourceConnections, connectionPointTypesById);
                // The output holds one entry per source id, in the order the ids are enumerated.
                singleRunoffSourceConnections.Add(singleConnectionType);
            }
            return singleRunoffSourceConnections;
        }
    }
}
