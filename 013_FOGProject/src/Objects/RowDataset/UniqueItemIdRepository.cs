/*
 * Hands out ids made of Prefix plus a zero-padded number that do not appear among Items.
 * GetFreeIDs computes names in batches of fifteen, scanning upward from StartSuffix, and keeps
 * them in a cache. Each GenerateNewUniqueId call rechecks the cached names against the current
 * Items and refills the cache when no cached name is still free. Items must be set before the
 * first call, because both paths enumerate it.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Objects.RowDataset
{
    public sealed class UniqueItemIdRepository
    {
        private const int NAMES_TO_GENERATE_AT_ONCE = 15;

        /// <summary>
        /// Exclusive upper bound on the numeric suffix that is scanned.
        /// </summary>
        private const int SAFETY_THRESHOLD = 100000;

        private readonly IList<string> m_generatedNames = new List<string>();

        public string Prefix { get; set; }

        public int StartSuffix { get; set; }

        public IEnumerable<IDistinguishable> Items { get; set; }

        public string GenerateNewUniqueId()
        {
            string id;
            if (m_generatedNames.Count > 0)
            {
                var existingNames = CollectExistingIds();

                for (int i = 0; i < m_generatedNames.Count; i++)
                {
                    id = m_generatedNames[i];
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }
                    // A cached name is cleared before it is tested. A name found to be taken stays
                    // as a null entry that later calls skip, while a free name is removed and
                    // returned.
                    m_generatedNames[i] = null;
                    if (!existingNames.Contains(id))
                    {
                        m_generatedNames.RemoveAt(i);
                        return id;
                    }
                }
            }
            GetFreeIDs(NAMES_TO_GENERATE_AT_ONCE);
            id = m_generatedNames[0];
            m_generatedNames.RemoveAt(0);
            return id;
        }

        private HashSet<string> CollectExistingIds()
        {
            var existingNames = new HashSet<string>();

            foreach (var item in Items)
            {
                if (!existingNames.Contains(item.ID))
                {
                    existingNames.Add(item.ID);
                }
            }

            return existingNames;
        }

        private void GetFreeIDs(int idsCount)
        {
            // Refilling discards the whole cache, including null entries left by earlier checks.
            m_generatedNames.Clear();

            var existingNames = CollectExistingIds();

            for (int i = StartSuffix; i < SAFETY_THRESHOLD; i++)
            {
                // The 000 format pads to at least three digits: prefix K with i = 7 gives K007,
                // and with i = 1234 gives K1234.
                string id = Prefix + i.ToString("000");
                if (!existingNames.Contains(id))
                {
                    m_generatedNames.Add(id);
                    if (m_generatedNames.Count >= idsCount)
                    {
                        break;
                    }
                }
            }
        }
    }
}
