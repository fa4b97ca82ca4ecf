/*
 * Keeps an ordered list of result file entries and also groups them by ParentId, so callers can
 * walk entries by position or by parent id. Each wrapping records the entry's insertion index, and
 * the id list keeps ids in first-seen order.
 */
using System.Collections.Generic;

namespace FOG.Project.ExportImport.Results
{
	public class OutOfCapacityException : System.Exception
	{
		public OutOfCapacityException()
			: base()
		{

		}
	}

	public class FOGResultFileEntryWrapping
	{
		public FOGResultFileEntryWrapping(FOGBaseResultFileEntry entry, int index)
		{
			Entry = entry;
			Index = index;
		}

		public FOGBaseResultFileEntry Entry { get; set; }
		public int Index { get; set; }
	}

	public abstract class FOGBaseResultEntriesCollection
	{
		private List<FOGResultFileEntryWrapping> m_entriesList = new List<FOGResultFileEntryWrapping>();
		private Dictionary<string, List<FOGResultFileEntryWrapping>> m_entriesById = new Dictionary<string, List<FOGResultFileEntryWrapping>>();
		private List<string> m_entryIds = new List<string>();
		/// <summary>
		/// Used only for ContainsEntry; the list and groups keep duplicates, while this register
		/// holds each equal entry once.
		/// </summary>
		private Dictionary<FOGBaseResultFileEntry, FOGBaseResultFileEntry> m_entriesRegister = new Dictionary<FOGBaseResultFileEntry, FOGBaseResultFileEntry>();

		protected FOGBaseResultEntriesCollection()
		{
		}

		public void AddEntry(FOGBaseResultFileEntry entry)
		{
			FOGResultFileEntryWrapping wrapping = new FOGResultFileEntryWrapping(entry, m_entriesList.Count);
			m_entriesList.Add(wrapping);
			if (!m_entriesById.ContainsKey(wrapping.Entry.ParentId))
			{
				m_entriesById.Add(wrapping.Entry.ParentId, new List<FOGResultFileEntryWrapping>());
				m_entryIds.Add(wrapping.Entry.ParentId);
			}
			m_entriesById[wrapping.Entry.ParentId].Add(wrapping);

			if (!m_entriesRegister.ContainsKey(entry))
			{
				m_entriesRegister.Add(entry, entry);
			}
		}

		public void AddEntryList(IList<FOGBaseResultFileEntry> entries)
		{
			foreach (FOGBaseResultFileEntry entry in entries)
			{
				AddEntry(entry);
			}
		}

		public int Count { get { return m_entriesList.Count; } }
		public FOGBaseResultFileEntry GetEntry(int index) { return m_entriesList[index].Entry; }

		/// <summary>
		/// Throws KeyNotFoundException for an id never added or precreated.
		/// </summary>
		public List<FOGResultFileEntryWrapping> GetEntriesByID(string id)
		{
			return m_entriesById[id];
		}

		public List<string> GetEntryIDs()
		{
			// Returns the live list, so caller changes alter this collection.
			return m_entryIds;
		}

		public bool ContainsId(string id)
		{
			return m_entriesById.ContainsKey(id);
		}

		public bool ContainsEntry(FOGBaseResultFileEntry entry)
		{
			return m_entriesRegister.ContainsKey(entry);
		}

		/// <summary>
		/// Adds empty groups in the given order so the ids appear even without entries; an id
		/// already present makes Dictionary.Add throw.
		/// </summary>
		public void Precreate(string[] ids)
		{
			foreach (string id in ids)
			{
				m_entriesById.Add(id, new List<FOGResultFileEntryWrapping>());
				m_entryIds.Add(id);
			}
		}
	}
}
