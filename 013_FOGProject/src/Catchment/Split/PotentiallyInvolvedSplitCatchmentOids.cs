/*
 * Records, per area type, the OIDs of existing catchments that may take part in a split. An area
 * type can also be marked as involved without any OIDs, and a repeated OID is stored only once.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Split
{
    public class PotentiallyInvolvedSplitCatchmentOids
    {
        private Dictionary<IFogRunoffSourceAreaType, HashSet<int>> m_potentiallyInvolvedExistingCatchmentOids = new Dictionary<IFogRunoffSourceAreaType, HashSet<int>>();

        public void AddPotentiallyInvolvedOid(IFogRunoffSourceAreaType areaType, int oid)
        {
            if(!m_potentiallyInvolvedExistingCatchmentOids.TryGetValue(areaType, out var oids)) {
                m_potentiallyInvolvedExistingCatchmentOids[areaType] = oids = new HashSet<int>();
            }
            oids.Add(oid);
        }

        /// <summary>
        /// Returns null when the area type was never added or marked, and an empty sequence when it
        /// was only marked.
        /// </summary>
        public IEnumerable<int> GetPotentiallyInvolvedCatchments(IFogRunoffSourceAreaType areaType)
        {
            m_potentiallyInvolvedExistingCatchmentOids.TryGetValue(areaType, out var areas);
            return (IEnumerable<int>) areas;
        }

        public bool IsAreaTypeInvolved(IFogRunoffSourceAreaType areaType)
        {
            return m_potentiallyInvolvedExistingCatchmentOids.ContainsKey(areaType);
        }

        /// <summary>
        /// Leaves an existing set alone, so OIDs already added are kept.
        /// </summary>
        public void MarkAreaTypeAsInvolved(IFogRunoffSourceAreaType areaType)
        {
            if(!m_potentiallyInvolvedExistingCatchmentOids.ContainsKey(areaType)) {
                m_potentiallyInvolvedExistingCatchmentOids[areaType] = new HashSet<int>();
            }
        }
    }
}
