/*
 * Holds an ordered list of row update rules that can be added, enumerated, or swapped by type.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using System.Collections;
using System.Collections.Generic;

namespace FOG.Project.Objects.Synchronization
{
    public class FogDatasetRowUpdateRuleCollection : IEnumerable<FogDatasetRowUpdateRule>
    {
        public void Add(FogDatasetRowUpdateRule rule)
        {
            m_rowRules.Add(rule);
        }

        public void AddRange(IEnumerable<FogDatasetRowUpdateRule> rules)
        {
            m_rowRules.AddRange(rules);
        }

        /// <summary>
        /// Replaces only the first rule that is a TParent with a new TChild; if none matches, the
        /// new TChild is appended. For example, with rules [A, B] where only B derives from
        /// TParent, the list becomes [A, new TChild].
        /// </summary>
        public void Replace<TParent, TChild>()
            where TParent : FogDatasetRowUpdateRule
            where TChild : TParent, new()
        {
            for (int i = 0; i < m_rowRules.Count; i++)
            {
                if (m_rowRules[i] is TParent)
                {
                    m_rowRules[i] = new TChild();
                    return;
                }
            }

            Add(new TChild());
        }

        public IEnumerator<FogDatasetRowUpdateRule> GetEnumerator()
        {
            return m_rowRules.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private List<FogDatasetRowUpdateRule> m_rowRules = new List<FogDatasetRowUpdateRule>();
    }
}
