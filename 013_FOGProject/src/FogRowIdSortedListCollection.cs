using System;
using System.Collections;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project
{
	/// <summary>
	/// This class is a collection of rows that are indexed by a key value and allows sorting of rows within an Id value
	/// </summary>
	public class FogRowIdSortedListCollection : FogRowCollectionBase, IFogRowIdSortedListCollection
	{
		#region Class variables
		private IDictionary<string, SortedList<IComparable, IFogRow>> m_rowsById = new Dictionary<string, SortedList<IComparable, IFogRow>>();
		private int m_sortingFieldIndex;
        private string m_sortingFieldFogName;
		#endregion

		/// <summary>
		/// Class constructor which builds the object and sets the id field of the element
		/// </summary>
		/// <param name="element">The element that contains the full structure of expected attribute field information for the returned rows</param>
		public FogRowIdSortedListCollection(IFogElement element) : base(element)
		{
		    // Until SortFieldFogName names a field, Add treats the sort index as missing and
		    // passes rows to the base collection without indexing them.
		    this.m_sortingFieldIndex = -1;
		    this.m_sortingFieldFogName = string.Empty;
		}

		/// <summary>
		/// Gets a list of all the rows that contain the specified unique id value
		/// </summary>
		/// <param name="id">The unique id value of the rows that should be returned</param>
		/// <returns>A collection of rows that contain the specified id value</returns>
		public IList<IFogRow> this[string id]
		{
			get
			{
				SortedList<IComparable, IFogRow> rows;
				if (id != null && m_rowsById.TryGetValue(id, out rows))
				{
					return rows.Values;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the number of unique id values that exist within the collection
		/// </summary>
		public int UniqueIdCount
		{
			get { return m_rowsById.Count; }
		}

		/// <summary>
		/// Returns an enumerable list of all the unique Id values that exist in the collection
		/// </summary>
		public ICollection<string> IdCollection
		{
			get { return m_rowsById.Keys; }
		}

        public string SortFieldFogName
        {
            set { 
                // A null or empty name keeps the previous sort index, so clearing the name does
                // not turn indexing off.
                m_sortingFieldFogName = value;

                if (!string.IsNullOrEmpty(m_sortingFieldFogName))
                {
                    m_sortingFieldIndex = Element.Fields.FindESRIIndex(value);
                } 
            }
        }

        public override void Add(IFogRow row)
		{
			// With no id field or no sort field, rows are only stored by the base collection and
			// this[id] returns null for them.
			if (m_idFieldIndex < 0 || m_sortingFieldIndex < 0)
			{
				base.Add(row);
				return;
			}

			string id = row[m_idFieldIndex].ToString();
            // The sort value is the key within an id, so two rows with the same id and the same
            // sort value are treated as duplicates.
            IComparable sortValue = row[m_sortingFieldIndex] as IComparable;
	        if (sortValue == null)
	        {
                throw new ArgumentException("Sorting value is null or is not IComparable");
	        }

            SortedList<IComparable, IFogRow> rows;
			if (m_rowsById.TryGetValue(id, out rows) == false)
			{
				rows = new SortedList<IComparable, IFogRow>();
				m_rowsById[id] = rows;
			}

            // A duplicate either refills a deleted row already held under that key or is kept as a
            // deleted row that is never indexed by id.
            if (rows.ContainsKey(sortValue))
			{
				if (rows[sortValue].RowStatus == FogRowStatuses.Deleted)
				{
					UpdateExistingRowByNew(rows[sortValue], row);
				}
				else
				{
					//Mark the duplicate row as deleted
					row.RowStatus = FogRowStatuses.Deleted;
					RegisterNewRow(row);
				}
			}
			else
			{
				RegisterNewRow(row);
				rows[sortValue] = row;
				// Only indexed rows are subscribed, so an id change moves them between lists;
				// duplicates registered as deleted are not followed.
				row.RowValueChanged += OnRowValueChanged;
			}
		}

		public override void Remove(IFogRow row)
		{
			if (row.RowStatus != FogRowStatuses.Deleted)
			{
				// Only active rows are taken out of the index; rows of any other status go
				// straight to the base collection.
				string id = m_idFieldIndex >= 0 && m_sortingFieldIndex >= 0 ? row[m_idFieldIndex].ToString() : null;
                IComparable sortValue = id != null ? row[m_sortingFieldIndex] as IComparable : null;
                if (id != null && sortValue == null)
                {
                    throw new ArgumentException("Sorting value is null or is not IComparable");
                }

                SortedList<IComparable, IFogRow> rows;
				if (id != null && m_rowsById.TryGetValue(id, out rows))
				{
					rows.Remove(sortValue);
					if (rows.Count == 0)
					{
						m_rowsById.Remove(id);
					}

					row.RowValueChanged -= OnRowValueChanged;					
				}
			}
			base.Remove(row);
		}

		public void Remove(string id)
		{
			var rows = this[id];
			if (rows != null && rows.Count > 0)
			{
				// The index advances only past non-active rows, because removing an active row
				// shrinks the list this loop reads.
				for (var i = 0; i < rows.Count; )
				{
					if (rows[i].RowStatus != FogRowStatuses.Deleted)
					{
						Remove(rows[i]);
					}
					else
					{
						Remove(rows[i]);
						++i;
					}
				}
			}
		}

		public override void Clear()
		{
			base.Clear();
			DetachRows();
			m_rowsById.Clear();
		}

		/// <summary>
		/// Takes the id change handler off every indexed row.
		/// </summary>
		private void DetachRows()
		{
			foreach (SortedList<IComparable, IFogRow> rows in m_rowsById.Values)
			{
				foreach (IFogRow row in rows.Values)
				{
					row.RowValueChanged -= OnRowValueChanged;
				}
			}
		}

		protected override IFogRowCollection MakeNewCollection()
		{
			IFogRowCollection newList = new FogRowIdSortedListCollection(Element);
            ((FogRowIdSortedListCollection)newList).SortFieldFogName = m_sortingFieldFogName;
            return newList;
		}

		protected void OnRowValueChanged(IFogRow sender, int valueIndex, object previousValue)
		{
			//Only update the id is the value is the unique id
			if (valueIndex == m_idFieldIndex)
			{
				using (sender.CreateInternalUpdateSession())
				{
					object currentValue = sender[valueIndex];
				    // The row stays under the same sort key and only moves from the old id list to
				    // the new one.
				    IComparable sortValue = (IComparable)sender[m_sortingFieldIndex];

                    //Remove the sender from its old id list
                    SortedList<IComparable, IFogRow> rows;
					if (m_rowsById.TryGetValue(previousValue.ToString(), out rows))
					{
						rows.Remove(sortValue);
						if (rows.Count == 0)
						{
							m_rowsById.Remove(previousValue.ToString());
						}
					}

					//Add the sender to its new id in the list
					if (!m_rowsById.TryGetValue(currentValue.ToString(), out rows))
					{
						rows = new SortedList<IComparable, IFogRow>();
						m_rowsById[currentValue.ToString()] = rows;
					}
					// A row already held under this sort value in the new id's list is kept.
					IndexMovedRow(rows, sortValue, sender);
				}
			}
			else if (valueIndex == m_sortingFieldIndex)
			{
				using (sender.CreateInternalUpdateSession())
				{
					SortedList<IComparable, IFogRow> rows;
					IFogRow held;
					IComparable oldSortValue = previousValue as IComparable;
					if (oldSortValue != null && m_rowsById.TryGetValue(sender[m_idFieldIndex].ToString(), out rows)
						&& rows.TryGetValue(oldSortValue, out held) && held == sender)
					{
						rows.Remove(oldSortValue);
						IndexMovedRow(rows, (IComparable)sender[valueIndex], sender);
					}
				}
			}
		}

		private void IndexMovedRow(SortedList<IComparable, IFogRow> rows, IComparable sortValue, IFogRow row)
		{
			// A row that lands on a sort value already held is kept as a deleted duplicate, as in Add.
			if (rows.ContainsKey(sortValue) && rows[sortValue] != row)
			{
				row.RowStatus = FogRowStatuses.Deleted;
				row.RowValueChanged -= OnRowValueChanged;
			}
			else
			{
				rows[sortValue] = row;
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			DetachRows();
			// After Dispose the index is gone, so any further call that touches it throws.
			m_rowsById = null;
		}
	}
}
