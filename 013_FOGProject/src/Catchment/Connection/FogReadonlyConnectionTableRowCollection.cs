using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection
{
    /// <summary>
    /// Collection of connection rows
    /// </summary>    
    public class FogReadonlyConnectionTableRowCollection : IFogReadonlyConnectionTableRowCollection
    {
        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<IFogReadonlyConnectionTableRow> GetEnumerator()
        {
            // Enumeration order follows the dictionary, not the order rows were added.
            return m_collectionsByAreaId.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Add entry
        /// </summary>
        /// <param name="item">The object to add to the collection.</param>
        public void Add(IFogReadonlyConnectionTableRow item)
        {
            // Rows without a source name cannot be keyed, so they are silently dropped and not
            // counted.
            if (item.RunoffSourceName == null)
            {
                return;
            }
            // Keyed by source name, so a later row for the same source replaces the earlier one;
            // each source keeps only one connection.
            m_collectionsByAreaId[item.RunoffSourceName] = item;
        }

        /// <summary>
        /// add entry
        /// </summary>
        /// <param name="rowCollection"></param>
        public void AddRange(IEnumerable<IFogReadonlyConnectionTableRow> rowCollection)
        {
            foreach (var connection in rowCollection)
            {
                this.Add(connection);
            }
        }

        /// <summary>
        ///  Count of entries
        /// </summary>
        public int Count
        {
            get
            {
                return m_collectionsByAreaId.Count;
            }
        }

        /// <summary>
        /// Find by id
        /// </summary>
        /// <param name="runoffSourceName">Identifier</param>
        /// <returns></returns>
        public IFogReadonlyConnectionTableRow FindFirstConnectionByRunoffAreaID(IFogRunoffSourceName runoffSourceName)
        {
            IFogReadonlyConnectionTableRow result;
            // Returns null when the source has no row instead of throwing.
            m_collectionsByAreaId.TryGetValue(runoffSourceName, out result);
            return result;
        }

        /// <summary>
        /// For quick search by ID
        /// </summary>
        private readonly Dictionary<IFogRunoffSourceName, IFogReadonlyConnectionTableRow> m_collectionsByAreaId = new Dictionary<IFogRunoffSourceName, IFogReadonlyConnectionTableRow>();
    }
}
