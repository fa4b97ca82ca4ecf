using FOG.Common.Properties;
using FOG.Interfaces;
using System;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	/// <summary>
	/// Inserts one table point at an index, or appends it when the index is past the end; undo
	/// removes the point at that index.
	/// </summary>
	public sealed class FogInsertOrAddTablePointCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{
		private readonly IFogSpecialTablePoint m_point;
		private readonly int m_index;

		public FogInsertOrAddTablePointCommand(
			IFogSpecialTablePoint point,
			int index,
			IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{
			m_point = point;
			m_index = index;
		}

		public IDoCommand Do()
		{
			var vals = TableValues;
			if (vals != null && m_point != null)
			{
				int index = m_index;
				if (index < vals.PointCount)
				{
					vals.InsertValue(index, m_point);
				}
				else
				{
					index = vals.PointCount;
					vals.AddValue(m_point);
				}
				return new FogRemoveTablePointCommand(index, m_tableBasedItem);
			}
			return null;
		}

		public string CommandName
		{
			get
			{
				if (m_commandName == null)
				{
					var esriPoint = m_point.ToEsriPoint();
					m_commandName = String.Format(
						Resources.COMMAND_INSERT_VERTEX_TEMPLATE_XYINDEX, m_index + 1, m_index, esriPoint.X, esriPoint.Y);
				}
				return m_commandName;
			}
		}
	}
}
