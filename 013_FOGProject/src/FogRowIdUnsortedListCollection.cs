using System.Collections;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project
{
	/// <summary>
	/// This class is a collection of rows that are indexed by a key value and keeps the rows of an Id value in insertion order
	/// </summary>
	public class FogRowIdUnsortedListCollection : FogRowCollectionBase, IFogRowIdListCollection
	{
		#region Class variables
		private IDictionary<string, IList<IFogRow>> m_rowsById = new Dictionary<string, IList<IFogRow>>();
		#endregion

		/// <summary>
		/// Class constructor which builds the object and sets the id field of the element
		/// </summary>
		/// <param name="element">The element that contains the full structure of expected attribute field information for the returned rows</param>
		public FogRowIdUnsortedListCollection(IFogElement element) : base(element)
		{}

		/// <summary>
		/// Gets a list of all the rows that contain the specified unique id value
		/// </summary>
		/// <param name="id">The unique id value of the rows that should be returned</param>
		/// <returns>A collection of rows that contain the specified id value</returns>
		public IList<IFogRow> this[string id]
		{
			get
			{
				IList<IFogRow> rows;
				if (id != null && m_rowsById.TryGetValue(id, out rows))
				{
					return rows;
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

		public override void Add(IFogRow row)
		{
			// Without an id field, rows are kept by the base collection only and are never found
			// by id.
			if (m_idFieldIndex < 0)
			{
				base.Add(row);
				return;
			}

			string id = row[m_idFieldIndex].ToString();
			IList<IFogRow> rows;
			if (m_rowsById.TryGetValue(id, out rows) == false)
			{
				rows = new List<IFogRow>();
				m_rowsById[id] = rows;
			}

			RegisterNewRow(row);
			// Rows with equal ids are all kept, in insertion order, with no duplicate check.
			rows.Add(row);
			row.RowValueChanged += OnRowValueChanged;
		}

		public override void Remove(IFogRow row)
		{
			// Only active rows are taken out of the index; the base collection removes the row
			// whatever its status.
			if (row.RowStatus != FogRowStatuses.Deleted)
			{
				string id = row[m_idFieldIndex].ToString();

				IList<IFogRow> rows;
				if (m_rowsById.TryGetValue(id, out rows))
				{
					rows.Remove(row);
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
				// shrinks the list being read.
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
			foreach (IList<IFogRow> rows in m_rowsById.Values)
			{
				foreach (IFogRow row in rows)
				{
					row.RowValueChanged -= OnRowValueChanged;
				}
			}
		}

		protected override IFogRowCollection MakeNewCollection()
		{
			IFogRowCollection newList = new FogRowIdUnsortedListCollection(Element);
			return newList;
		}

		private void OnRowValueChanged(IFogRow sender, int valueIndex, object previousValue)
		{
			//Only update the id is the value is the unique id
			if (valueIndex == m_idFieldIndex)
			{
				using (sender.CreateInternalUpdateSession())
				{
					object currentValue = sender[valueIndex];

					//Remove the sender from its old id list
					IList<IFogRow> rows;
					if (m_rowsById.TryGetValue(previousValue.ToString(), out rows))
					{
						rows.Remove(sender);
						if (rows.Count == 0)
						{
							m_rowsById.Remove(previousValue.ToString());
						}
					}

					//Add the sender to its new id in the list
					if (!m_rowsById.TryGetValue(currentValue.ToString(), out rows))
					{
						rows = new List<IFogRow>();
						m_rowsById[currentValue.ToString()] = rows;
					}
					// The moved row goes to the end of its new id list, whatever its earlier
					// position.
					rows.Add(sender);
				}
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			DetachRows();
			// After Dispose the index is gone, so further calls that touch it throw.
			m_rowsById = null;
		}
	}
}
