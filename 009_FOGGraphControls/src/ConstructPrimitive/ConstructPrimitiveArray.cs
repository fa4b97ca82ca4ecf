namespace FOG.GraphControls.ConstructPrimitive
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	using FOG.GraphControls.CoordinatePrimitive;
	using FOG.Interfaces;

	/// <summary>
	///   Represents array of the construct primitives for appropriate chart.
	/// </summary>
	/// <typeparam name="T">Type of construct object.</typeparam>
	internal abstract class ConstructPrimitiveArray<T> : IConstructPrimitiveArray<T>, IEnumerable<T> where T : class, IConstructObject
	{
		#region Fields

		protected readonly List<T> m_objects = new List<T>();

		protected IDomain2D m_maxEnvelope = new Domain2D();

		private bool m_isEmpty;

		#endregion

		protected ConstructPrimitiveArray()
		{
			m_isEmpty = true;
			// Starts dirty so the first indexed or search access runs
			// RecalculateCollectionParameters.
			NeedRecalculateParameters = true; // first initialization
		}

		/// <summary>
		///   Gets a value indicating whether construct object array is empty.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return m_isEmpty;
			}
		}

		/// <summary>
		///   Gets construct objects count.
		/// </summary>
		public int Count
		{
			get
			{
				return m_objects.Count;
			}
		}

		/// <summary>
		///   Adds array of construct objects to the primitive array.
		/// </summary>
		/// <param name="constructObjects">A collection for the construct objects.</param>
		public void AddRange(IEnumerable<T> constructObjects)
		{
			foreach (var item in constructObjects)
			{
				Add(item);
			}
		}

		/// <summary>
		///   Adds construct object to the primitive array.
		/// </summary>
		/// <param name="constructObject">The construct object.</param>
		public void Add(T constructObject)
		{
			// Null items are dropped silently and do not mark the array dirty.
			if (constructObject != null)
			{
				// Every added object shares this array's envelope instance, so a later change to
				// the envelope reaches all of them.
				constructObject.MaxEnvelope = m_maxEnvelope;
				m_objects.Add(constructObject);
				m_isEmpty = false;
				NeedRecalculateParameters = true;
			}
		}

		/// <summary>
		///   Gets specifed construct object.
		/// </summary>
		/// <param name="index">The index.</param>
		public T this[int index]
		{
			get
			{
				if (NeedRecalculateParameters)
				{
					RecalculateCollectionParameters();
				}

				// Out of range indexes give null instead of throwing.
				if (index < 0 || index >= Count)
				{
					return null;
				}

				return m_objects[index];
			}
		}

		/// <summary>
		///   Finds the first item by the identifier.
		/// </summary>
		/// <param name="id">The ID.</param>
		/// <returns>First element with identifier or <code>null</code> if element with specifed identifier not found.</returns>
		public T FindFirstById(string id)
		{
			if (NeedRecalculateParameters)
			{
				RecalculateCollectionParameters();
			}

			for (int i = 0; i < Count; i++)
			{
				if (m_objects[i].ID == id)
				{
					return m_objects[i];
				}
			}

			return null;
		}

		public IDomain2D MaxEnvelope
		{
			get
			{
				return m_maxEnvelope;
			}
			set
			{
				// Reassigning the envelope rebinds every existing item, keeping the
				// shared-instance rule.
				m_maxEnvelope = value;
				foreach (T item in m_objects)
				{
					item.MaxEnvelope = m_maxEnvelope;
				}
			}
		}

		/// <summary>
		///   Clears construct object array.
		/// </summary>
		public void Clear()
		{
			m_objects.Clear();
			m_isEmpty = true;
			NeedRecalculateParameters = true;
		}

		protected bool NeedRecalculateParameters
		{
			get;
			set;
		}

		protected virtual void RecalculateCollectionParameters()
		{
		}

		#region Implementation of IEnumerable<out T>

		/// <summary>
		///   Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.</returns>
		public IEnumerator<T> GetEnumerator()
		{
			return m_objects.GetEnumerator();
		}

		#endregion

		#region Implementation of IEnumerable

		/// <summary>
		///   Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>
		///   An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.
		/// </returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_objects.GetEnumerator();
		}

		#endregion

		public IList<IIndexedConstructObject<T>> FindAllById(string id)
		{
			if (NeedRecalculateParameters)
			{
				RecalculateCollectionParameters();
			}

			IList<IIndexedConstructObject<T>> foundObjects = new List<IIndexedConstructObject<T>>();

			for (int i = 0; i < Count; i++)
			{
				if (m_objects[i].ID == id)
				{
					foundObjects.Add(new IndexedConstructObject<T>(i, m_objects[i]));
				}
			}

			return foundObjects;
		}

		public IDomain2D GetElementExtent()
		{
			IDomain2D result = null;
			if (NeedRecalculateParameters)
			{
				RecalculateCollectionParameters();
			}

			foreach (var obj in m_objects)
			{
				IDomain2D temp = obj.GetElementExtent();
				if (temp != null)
				{
					if (result == null)
					{
						// The first extent object is used as the accumulator and UnionWith grows
						// it, so that child extent object changes too. Empty or all-null input
						// returns null.
						result = temp;
					}
					else
					{
						result.UnionWith(temp);
					}
				}
			}
			return result;
		}

		public string[] GetIdsAsArray()
		{
			return m_objects.Cast<IConstructObject>().Select(item => item.ID).ToArray();
		}

		public int FindNearest(IPoint2D point2D)
		{
			int result = -1;
			if (point2D != null)
			{
				double minDistance = Double.MaxValue;
				for (int i = 0; i < Count; i++)
				{
					double distance = m_objects[i].GetDistance(point2D);
					// Strict less-than keeps the first of equal distances; if every distance is
					// Double.MaxValue, -1 is returned.
					if (distance < minDistance)
					{
						result = i;
						minDistance = distance;
					}
				}
			}

			return result;
		}

		public string FindIntersectingItemId(IPoint2D point2D)
		{
			// Once anything is selected, hits are searched among selected items only.
			int index = IsSelected
				            ? FindNearestSelected(point2D)
				            : FindNearest(point2D);
			// Empty string, not null, means no item was hit.
			return (index > -1) ? m_objects[index].ID : string.Empty;
		}

		public string FindIntersectingItemId(IDomain2D domain2D)
		{
			int index = FindIntersectingItemIndex(domain2D);
			return (index > -1) ? m_objects[index].ID : string.Empty;
		}

		protected abstract int FindIntersectingItemIndex(IDomain2D domain2D);

		private int FindNearestSelected(IPoint2D point2D)
		{
			int result = -1;
			if (point2D != null)
			{
				double minDistance = Double.MaxValue;
				for (int i = 0; i < Count; i++)
				{
					if (m_objects[i].IsSelected)
					{
						double distance = m_objects[i].GetDistance(point2D);
						if (distance < minDistance)
						{
							result = i;
							minDistance = distance;
						}
					}
				}
			}

			return result;
		}

		public bool IsSelected
		{
			get
			{
				bool result = false;
				for (int i = 0; i < Count; i++)
				{
					// Scans all items with no early exit; an empty array reports false.
					result |= m_objects[i].IsSelected;
				}
				return result;
			}
			set
			{
				if (value)
				{
					SelectAll();
				}
				else
				{
					DeselectAll();
				}
			}
		}

		public bool DeselectAll()
		{
			bool result = false;

			if (NeedRecalculateParameters)
			{
				RecalculateCollectionParameters();
			}

			foreach (T cstObj in m_objects)
			{
				result |= cstObj.UnSelect();
			}
			return result;
		}

		public bool SelectAll()
		{
			bool result = false;

			if (NeedRecalculateParameters)
			{
				RecalculateCollectionParameters();
			}

			foreach (T cstObj in m_objects)
			{
				result |= cstObj.Select();
			}
			return result;
		}

		private bool Select(int index)
		{
			T item = this[index];
			return (item != null)
					 ? item.Select()
					 : false;
		}

		public bool Select(IPoint2D point2D)
		{
			int index = FindNearest(point2D);
			return (index >= 0)
					 ? Select(index)
					 : false;
		}

		public bool Select(IDomain2D domain2D)
		{
			bool result = false;
			// Every item is tested, so items outside the domain are deselected as a side effect.
			for (int i = 0;i < m_objects.Count;i++)
			{
				result |= m_objects[i].Select(domain2D);
			}
			return result;
		}
	}
}
