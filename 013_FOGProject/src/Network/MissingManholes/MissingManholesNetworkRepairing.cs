/*
 * Holds the result of the analysis: the new manholes to insert and the damaged pipes keyed by OID,
 * which FogMissingManholesConstructor then writes to the database.
 */
using System.Collections.Generic;

namespace FOG.Project.Network.MissingManholes
{
    class MissingManholesNetworkRepairing
    {
        public MissingManholesNetworkRepairing()
        {
            MissingManholes = new List<MissingManhole>();
            PipesMissingManholesByOid = new Dictionary<int, PipeWithMissingManholes>();
            TooShortPipesCount = 0;
        }

        public int TooShortPipesCount { get; set; }

        public void AddDamagedPipe(PipeWithMissingManholes pipe)
        {
            // Dictionary.Add throws on a duplicate OID, so each pipe can be recorded only once.
            PipesMissingManholesByOid.Add(pipe.OID, pipe);
        }

        public IList<MissingManhole> MissingManholes { get; private set; }
        public IDictionary<int, PipeWithMissingManholes> PipesMissingManholesByOid { get; private set; }
        /// <summary>
        /// Depends only on the manhole count; damaged pipes alone do not make a repair needed.
        /// </summary>
        public bool NeedToRepair { get { return MissingManholes.Count > 0; } }
    }
}
