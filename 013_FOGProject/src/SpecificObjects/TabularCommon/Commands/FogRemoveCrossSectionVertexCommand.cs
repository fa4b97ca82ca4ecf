/*
 * Removes the cross-section vertex at a fixed index and returns a command that puts it back, or
 * null when the table is missing or too short.
 */
using FOG.Common.Properties;
using FOG.Interfaces;
using System;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	public sealed class FogRemoveCrossSectionVertexCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{
		private readonly int m_index;

		public FogRemoveCrossSectionVertexCommand(
			int index,
			IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{
			m_index = index;
		}

		public FOG.Interfaces.IDoCommand Do()
		{
			var vals = TableValues;
			if (vals != null && vals.PointCount > m_index)
			{
				// The cast throws InvalidCastException if the stored point is not a cross-section
				// point.
				var point = (IFogCrossSectionTablePoint)vals.GetValue(m_index);
				vals.RemoveValue(m_index);
				// After the removal the count has dropped by one, so equality means the removed
				// vertex was last; for example, with 5 vertices, index 4 gives count 4 and an
				// append, while index 2 gives an insert at 2.
				if (m_index == vals.PointCount)
				{
					return new FogAddCrossSectionVertexCommand(point, m_tableBasedItem);
				}
				else
				{
					return new FogInsertOrAddCrossSectionVertexCommand(point, m_index, m_tableBasedItem);
				}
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
						Resources.COMMAND_REMOVE_VERTEX_TEMPLATE_INDEX, m_index);
				}
				return m_commandName;
			}
		}
	}
}
