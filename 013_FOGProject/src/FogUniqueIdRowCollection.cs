using System.Collections;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
	/// This class is a collection of rows that are indexed by a key value and performs no sorting
    /// </summary>
    public class FogUniqueIdRowCollection : FogRowCollectionBase, IFogRowUniqueIdCollection
    {
        #region Class variables
        private IDictionary<string, IFogRow> m_rowById = new Dictionary<string, IFogRow>();
        #endregion

        /// <summary>
        /// Class constructor which creates a new instance of the class
        /// </summary>
        /// <param name="element">The FOG element that is associated with the rows</param>
        public FogUniqueIdRowCollection(IFogElement element) : base(element)
        {}

        public override void Add(IFogRow row)
        {
            if (m_idFieldIndex < 0)
            {
                base.Add(row);
                return;
            }

            string id = row[m_idFieldIndex].ToString();
	        IFogRow matchingRow;
            // Each id holds at most one row; a second row with the same id either refills a
            // deleted row or is stored as deleted.
            if (m_rowById.TryGetValue(id, out matchingRow))
            {
                if (matchingRow.RowStatus == FogRowStatuses.Deleted)
                {
                    // The deleted row already in the index is reused, so the id keeps pointing at
                    // the same row object.
                    UpdateExistingRowByNew(matchingRow, row);
                }
                else
                {
                    //Mark the duplicate row as deleted
                    row.RowStatus = FogRowStatuses.Deleted;
                    // The duplicate is kept by the base collection but is not indexed or followed
                    // for id changes.
                    RegisterNewRow(row);
                }
            }
            else
            {
                RegisterNewRow(row);
                m_rowById[id] = row;
                row.RowValueChanged += OnRowValueChanged;
            }
        }

        public override void Remove(IFogRow row)
        {
            // Only active rows are taken out of the index, which an element without an id field
            // does not have; the base collection removes the row whatever its status.
            if (m_idFieldIndex >= 0 && row.RowStatus != FogRowStatuses.Deleted)
            {
                string id = row[m_idFieldIndex].ToString();
                m_rowById.Remove(id);
                row.RowValueChanged -= OnRowValueChanged;
            }
            base.Remove(row);
        }

        public override void Clear()
        {
            base.Clear();
            DetachRows();
            m_rowById.Clear();
        }

        /// <summary>
        /// Takes the id change handler off every indexed row.
        /// </summary>
        private void DetachRows()
        {
            foreach (IFogRow row in m_rowById.Values)
            {
                row.RowValueChanged -= OnRowValueChanged;
            }
        }

        /// <summary>
        /// Gets a specific row that has the specified unique id value
        /// </summary>
        /// <param name="id">The id value that should be found within the collection</param>
        /// <returns>The row that has the specified id value</returns>
        public IFogRow this[string id]
        {
            get
            {
                IFogRow row = null;
                if (id != null)
                {
                  // A missing id leaves row null, so an unknown or null id returns null rather
                  // than throwing.
                  m_rowById.TryGetValue(id, out row);  
                }
                return row;
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether a row exists and has a non-deleted state
        /// </summary>
        /// <param name="id">The id value of the row to check</param>
        /// <returns>True if a row exists with the specified id that is not deleted</returns>
        public bool ValidRowExists(string id)
        {
            IFogRow row = this[id];
            // A row under this id may be kept in the index with a deleted status, so the status
            // check is needed.
            return row != null && row.RowStatus != FogRowStatuses.Deleted;
        }

        protected override IFogRowCollection MakeNewCollection()
        {
            return new FogUniqueIdRowCollection(Element);
        }

        protected void OnRowValueChanged(IFogRow sender, int valueIndex, object previousValue)
        {
            //Only update the id is the value is the unique id
            if (valueIndex == m_idFieldIndex)
            {
                using (sender.CreateInternalUpdateSession())
                {
                    object currentValue = sender[valueIndex];
                    //Remove the sender from its old id list
                    m_rowById.Remove(previousValue.ToString());
                    // A row that lands on an id another row holds is kept as a deleted duplicate,
                    // as in Add, so the other row stays indexed.
                    if (m_rowById.ContainsKey(currentValue.ToString()))
                    {
                        sender.RowStatus = FogRowStatuses.Deleted;
                        sender.RowValueChanged -= OnRowValueChanged;
                    }
                    else
                    {
                        //Add the sender to its new id in the list
                        m_rowById[currentValue.ToString()] = sender;
                    }
                }
            }
        }

		public override void Dispose()
		{
			base.Dispose();
			DetachRows();
			m_rowById = null;
		}
	}
}
