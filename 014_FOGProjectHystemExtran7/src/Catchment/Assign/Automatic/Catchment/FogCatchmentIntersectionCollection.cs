/*
 * Groups intersection records by runoff source object ID, so that callers can ask whether a source
 * has any intersection and can list every source ID that has one. A key is added only together
 * with its first record, so every key maps to a list with at least one entry.
 */
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment
{
    internal class FogCatchmentIntersectionCollection
    {
        private readonly IDictionary<int, IList<FogCatchmentIntersection>> m_intersectionsForRunoffSource =
            new Dictionary<int, IList<FogCatchmentIntersection>>();

        public void AddIntersection(FogCatchmentIntersection intersection)
        {
            IList<FogCatchmentIntersection> intersections;
            if (!m_intersectionsForRunoffSource.TryGetValue(intersection.RunoffSourceOid, out intersections))
            {
                m_intersectionsForRunoffSource[intersection.RunoffSourceOid] = intersections = new List<FogCatchmentIntersection>();
            }
            intersections.Add(intersection);
        }

        public bool HasIntersectionWithCatchment(int runoffSourceOid)
        {
            return m_intersectionsForRunoffSource.ContainsKey(runoffSourceOid);
        }

        public IEnumerable<int> GetAllOidsHavingIntersection()
        {
            // Returns the dictionary's live key collection rather than a copy, so records added
            // later also show up through an enumerable that was returned earlier.
            return m_intersectionsForRunoffSource.Keys;
        }
    }
}
