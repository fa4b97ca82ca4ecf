using FOG.Common.Properties;
using FOG.Interfaces;
using System;
using System.Collections.Generic;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	/// <summary>
	/// Appends several table points in their order; undo removes them again.
	/// </summary>
	public sealed class FogAddTablePointsCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{
		private readonly List<IFogSpecialTablePoint> m_points;

		public FogAddTablePointsCommand(
			IEnumerable<IFogSpecialTablePoint> points,
			IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{
			m_points = new List<IFogSpecialTablePoint>(points);
		}

		public IDoCommand Do()
		{
			var vals = TableValues;
			if (vals != null && m_points.Count > 0)
			{
				// The points land after the existing ones, so undo removes from this index on.
				int firstIndex = vals.PointCount;
				foreach (var point in m_points)
				{
					vals.AddValue(point);
				}
				return new FogRemoveTablePointsCommand(firstIndex, m_points.Count, m_tableBasedItem);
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
						Resources.COMMAND_ADD_VERTICES_TEMPLATE_COUNT, m_points.Count);
				}
				return m_commandName;
			}
		}
	}
}
