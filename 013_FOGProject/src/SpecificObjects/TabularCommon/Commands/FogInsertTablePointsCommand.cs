using FOG.Common.Properties;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	/// <summary>
	/// Inserts table points at given indexes, in ascending order of the indexes, so that each
	/// point ends at its own index; undo removes them again.
	/// </summary>
	public sealed class FogInsertTablePointsCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{
		private readonly SortedList<int, IFogSpecialTablePoint> m_pointsByIndex;

		public FogInsertTablePointsCommand(
			int index,
			IEnumerable<IFogSpecialTablePoint> points,
			IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{
			m_pointsByIndex = new SortedList<int, IFogSpecialTablePoint>();
			foreach (var point in points)
			{
				m_pointsByIndex.Add(index++, point);
			}
		}

		public FogInsertTablePointsCommand(
			IDictionary<int, IFogSpecialTablePoint> pointsByIndex,
			IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{
			m_pointsByIndex = new SortedList<int, IFogSpecialTablePoint>(pointsByIndex);
		}

		public IDoCommand Do()
		{
			var vals = TableValues;
			if (vals != null && m_pointsByIndex.Count > 0)
			{
				foreach (var indexPoint in m_pointsByIndex)
				{
					if (indexPoint.Key < vals.PointCount)
					{
						vals.InsertValue(indexPoint.Key, indexPoint.Value);
					}
					else
					{
						vals.AddValue(indexPoint.Value);
					}
				}
				return new FogRemoveTablePointsCommand(m_pointsByIndex.Keys, m_tableBasedItem);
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
						Resources.COMMAND_INSERT_VERTICES_TEMPLATE_COUNT,
						m_pointsByIndex.Count,
						m_pointsByIndex.Keys.FirstOrDefault());
				}
				return m_commandName;
			}
		}
	}
}
