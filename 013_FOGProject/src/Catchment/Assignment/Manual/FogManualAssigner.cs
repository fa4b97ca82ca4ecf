/*
 * Abstract base for manual assigners that holds the structure and assignment domain. Its nested
 * collection groups ids into sets per dataset name, so a repeated id under the same dataset is
 * stored once.
 */
using System.Collections.Generic;

using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual
{
	public abstract class FogManualAssigner
	{
		public abstract void Initialize();
		public abstract void Assign();

		public IFogStructure Structure { get; set; }

		public IFogRunoffSourceAssignmentDomain AssignmentDomain { get; set; }

		protected class DatasetIdsCollection
		{
			public void Add(string datasetName, string id)
			{
				HashSet<string> ids;
				if (!m_idsByDatasetName.TryGetValue(datasetName, out ids))
				{
					m_idsByDatasetName[datasetName] = ids = new HashSet<string>();
				}

				ids.Add(id);
			}

			public IEnumerable<string> DatasetNames
			{
				get
				{
					return m_idsByDatasetName.Keys;
				}
			}

			public IEnumerable<string> GetDatasetIds(string datasetName)
			{
				// An unknown dataset name throws KeyNotFoundException, so only names from
				// DatasetNames should be passed.
				return m_idsByDatasetName[datasetName];
			}

			public bool IsEmpty
			{
				get
				{
					return m_idsByDatasetName.Count == 0;
				}
			}

			protected readonly Dictionary<string, HashSet<string>> m_idsByDatasetName = new Dictionary<string, HashSet<string>>();
		}
	}
}
