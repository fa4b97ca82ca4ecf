/*
 * Removes several table points in one step and returns a command that reinserts them, keyed by
 * their original indexes.
 */
using FOG.Common.Properties;
using FOG.Interfaces;
using System;
using System.Collections.Generic;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	public sealed class FogRemoveTablePointsCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{
		private readonly List<int> m_verticesIndexesToDelete;

		public FogRemoveTablePointsCommand(IEnumerable<int> indexes, IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{
			m_verticesIndexesToDelete = new List<int>(indexes);
			// Ascending order is needed for the indexDiff shift in Do to map original indexes onto
			// the shrinking table.
			m_verticesIndexesToDelete.Sort();
		}

		/// <summary>
		/// Builds count consecutive indexes starting at index; for example, (2, 3) gives 2, 3 and
		/// 4, and a count of 0 gives an empty list.
		/// </summary>
		public FogRemoveTablePointsCommand(int index, int count, IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{
			m_verticesIndexesToDelete = new List<int>(count);
			for (int i = 0; i < count; i++)
			{
				m_verticesIndexesToDelete.Add(index++);
			}
			m_verticesIndexesToDelete.Sort();
		}

		public FOG.Interfaces.IDoCommand Do()
		{
			var vals = TableValues;
			if (vals != null && vals.PointCount > 0)
			{
				var pointsToInsert = new Dictionary<int, IFogSpecialTablePoint>(m_verticesIndexesToDelete.Count);
				int indexDiff = 0;
				foreach (int index in m_verticesIndexesToDelete)
				{
					// Every earlier removal shifts later points down by one; for example, removing
					// 1 and 3 from 5 points removes position 1 and then position 2, which held
					// original index 3.
					var newIndex = index - indexDiff;
					// Indexes beyond the current table are skipped without changing indexDiff.
					if (vals.PointCount > newIndex)
					{
						pointsToInsert.Add(index, vals.GetValue(newIndex));
						vals.RemoveValue(newIndex);
						indexDiff++;
					}
				}
				// Returned even when every index was skipped, in which case the dictionary is
				// empty.
				return new FogInsertTablePointsCommand(pointsToInsert, m_tableBasedItem);
			}
			return null;
		}

		public string CommandName
		{
			get
			{
				if (m_commandName == null)
				{
					m_commandName = String.Format(
						Resources.COMMAND_REMOVE_VERTICES_TEMPLATE_COUNT,
						m_verticesIndexesToDelete.Count);
				}
				return m_commandName;
			}
		}
	}
}
