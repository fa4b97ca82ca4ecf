using System.Collections.Generic;

namespace FOG.Project.Network.AdjustLevel
{
    /// <summary>
    /// Strategy for excluding manholes from some class structure.
    /// </summary>
    public class ExcludedManholesCollectionStrategy
    {
        /// <summary>
        /// The base strategy excludes nothing, so only bottom levels are set. Subclasses return ids
        /// whose top level is set as well.
        /// </summary>
        public virtual HashSet<string> CollectExcludedManholeIds()
        {
            return new HashSet<string>();
        }
    }
}
