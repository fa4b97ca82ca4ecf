/*
 * Holds result series in memory, one float per time step, keyed by result file entry (equal when
 * ParentId and Position match). Store puts in whole series and StoreCurrent fills one time step at
 * a time. Both cap the total at MAX_CACHE_VALUES floats: when AllowAutoClearing is set they evict
 * the oldest-inserted entries, otherwise they refuse. GetUncachedEntries tells callers what still
 * needs reading before Get returns the held values.
 */
using System.Collections.Generic;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Results
{
	public abstract class FOGBaseResultCache
	{
		private const long MAX_CACHE_VALUES = 10000000L;
		public const float NO_VALUE = float.MinValue;
		protected abstract FOGBaseResultEntriesCollection CreateEntriesCollection();

		private readonly Dictionary<FOGBaseResultFileEntry, float[]> m_cache = new Dictionary<FOGBaseResultFileEntry, float[]>();
		/// <summary>
		/// Entries in insertion order, oldest first; eviction takes from the front.
		/// </summary>
		private readonly List<FOGBaseResultFileEntry> m_register = new List<FOGBaseResultFileEntry>();

		protected FOGBaseResultCache()
		{
			AllowAutoClearing = true;
			TimeStepsCount = 0;
			FullCache = true;
		}

		public int TimeStepsCount { get; set; }
		public bool AllowAutoClearing { get; set; }
		/// <summary>
		/// Turns false when a store is refused with auto clearing off; only Clear restores it.
		/// </summary>
		public bool FullCache { get; private set; }

		/// <summary>
		/// Needs TimeStepsCount set beforehand as the series length. A new entry gets a series with
		/// every other step set to NO_VALUE; an existing one is updated in place and keeps its
		/// eviction order.
		/// </summary>
		public bool StoreCurrent(FOGBaseResultFileEntry headerEntry, int currentTimeStep, float resultValue)
		{
			const int numColumns = 1;
			int numRows = TimeStepsCount;

			float[] slot;
			if (!m_cache.TryGetValue(headerEntry, out slot))
			{
				// With 1000 time steps, at most 10000000 / 1000 = 10000 entries fit.
				int maxColumnsForRows = (int)(MAX_CACHE_VALUES / numRows);
				if (m_cache.Count + numColumns > maxColumnsForRows)
				{
					if (AllowAutoClearing)
					{
						// Removes only as many oldest entries as needed: with 10000 held and one
						// new, 10000 + 1 - 10000 = 1 is removed.
						int removeCount = System.Math.Min(m_cache.Count + numColumns - maxColumnsForRows, m_cache.Count);
						for (int i = 0; i < removeCount; i++)
						{
							FOGBaseResultFileEntry key = m_register[0];
							m_cache.Remove(key);
							m_register.RemoveAt(0);
						}
					}
					else
					{
						FullCache = false;
						return false;
					}
				}

				slot = new float[numRows];

				for (int i = 0; i < numRows; i++)
				{
					slot[i] = (i == currentTimeStep) ? resultValue : NO_VALUE;
				}

				if (m_cache.ContainsKey(headerEntry))
				{
					m_register.Remove(headerEntry);
				}
				
				m_cache[headerEntry] = slot;
				m_register.Add(headerEntry);
			}
			else
			{
				slot[currentTimeStep] = resultValue;
			}
			return true;
		}

		public bool Store(FOGBaseResultEntriesCollection headerSelection, float[,] resultValues)
		{
			// resultValues is laid out as [entry, time step]; the first Store also fixes
			// TimeStepsCount to the series length.
			int numRows = resultValues.GetLength(1);
			if(TimeStepsCount == 0)
			{
				TimeStepsCount = numRows;
			}

			int numColumns = resultValues.GetLength(0);

			int maxColumnsForRows = (int)(MAX_CACHE_VALUES / numRows);
			// The room check uses the array's entry count, so a batch larger than the cap empties
			// the cache before its series are stored.
			if (m_cache.Count + numColumns > maxColumnsForRows)
			{
				if(AllowAutoClearing)
				{
					int removeCount = System.Math.Min(m_cache.Count + numColumns - maxColumnsForRows, m_cache.Count);
					for (int i = 0; i < removeCount; i++)
					{
						FOGBaseResultFileEntry key = m_register[0];
						m_cache.Remove(key);
						m_register.RemoveAt(0);
					}
				}
				else
				{
					FullCache = false;
					return false;
				}
			}

			for (int i = 0; i < headerSelection.Count; i++)
			{
				FOGBaseResultFileEntry col = headerSelection.GetEntry(i);
				float[] slot = new float[numRows];
				for (int j = 0; j < numRows; j++)
				{
					slot[j] = resultValues[i, j];
				}
				// Re-storing moves the entry to the back so it is evicted last.
				if (m_cache.ContainsKey(col))
					m_register.Remove(col);
				m_cache[col] = slot;
				m_register.Add(col);
			}
			return true;
		}

		public FOGBaseResultEntriesCollection GetUncachedEntries(FOGBaseResultEntriesCollection headerSelection)
		{
			var result = CreateEntriesCollection();

			for (int i = 0; i < headerSelection.Count; i++)
			{
				FOGBaseResultFileEntry col = headerSelection.GetEntry(i);
				if (!m_cache.ContainsKey(col))
				{
					result.AddEntry(col);
				}
			}

			return result;
		}

		public void Clear()
		{
			m_cache.Clear();
			m_register.Clear();
			FullCache = true;
		}

		/// <summary>
		/// Result is [entry, time step], sized by the first held series; rows of entries not held
		/// stay zero, and it is null when none is held.
		/// </summary>
		public  float[,] Get(FOGBaseResultEntriesCollection headerSelection)
		{
			float[,] retVal = null;

			for (int i = 0; i < headerSelection.Count; i++)
			{
				FOGBaseResultFileEntry col = headerSelection.GetEntry(i);
				float[] slot;
				if (m_cache.ContainsKey(col))
				{
					slot = m_cache[col];
					if (retVal == null)
						retVal = new float[headerSelection.Count, slot.Length];
					for (int j = 0; j < slot.Length; j++)
					{
						retVal[i, j] = slot[j];
					}
				}
			}

			return retVal;
		}

		public float[] GetForSingleTime(FOGBaseResultEntriesCollection headerSelection, int timeIndex)
		{
			float[] retVal = null;

			for (int i = 0; i < headerSelection.Count; i++)
			{
				FOGBaseResultFileEntry col = headerSelection.GetEntry(i);
				float[] slot;
				if (m_cache.ContainsKey(col))
				{
					slot = m_cache[col];
					if (retVal == null)
						retVal = new float[headerSelection.Count];
					retVal[i] = slot[timeIndex];
				}
			}

			return retVal;
		}


		/// <summary>
		/// Returns the held array itself, or null when not cached.
		/// </summary>
		public float[] this[FOGBaseResultFileEntry headerEntry]
		{
			get
			{
				float[] resultVals;
				m_cache.TryGetValue(headerEntry, out resultVals);
				return resultVals;
			}
		}
	}
}
