using FOG.Common.Properties;
using FOG.Interfaces;
using System;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	/// <summary>
	/// Inserts one cross section vertex at an index, or appends it when the index is past the
	/// end; undo removes the vertex at that index.
	/// </summary>
	public sealed class FogInsertOrAddCrossSectionVertexCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{
		private readonly IFogCrossSectionTablePoint m_point;
		private readonly int m_index;

		public FogInsertOrAddCrossSectionVertexCommand(
			IFogCrossSectionTablePoint point,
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
				return new FogRemoveCrossSectionVertexCommand(index, m_tableBasedItem);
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
						Resources.COMMAND_INSERT_VERTEX_TEMPLATE_XYINDEX, m_index + 1, m_index, m_point.X, m_point.Y);
				}
				return m_commandName;
			}
		}
	}
}
