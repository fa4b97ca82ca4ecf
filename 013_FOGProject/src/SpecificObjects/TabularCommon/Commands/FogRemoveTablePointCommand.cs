/*
 * Removes the table point at a fixed index and returns a command that restores it at the same
 * place, or null when the index is not below PointCount.
 */
using FOG.Common.Properties;
using FOG.Interfaces;
using System;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	public sealed class FogRemoveTablePointCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{
		private readonly int m_index;

		public FogRemoveTablePointCommand(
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
				var point = vals.GetValue(m_index);
				vals.RemoveValue(m_index);
				// Equality after removal means the point was last, so appending restores it; for
				// example, index 3 of 4 points appends, while index 1 inserts at 1.
				if (m_index == vals.PointCount)
				{
					return new FogAddTablePointCommand(point, m_tableBasedItem);
				}
				else
				{
					return new FogInsertOrAddTablePointCommand(point, m_index, m_tableBasedItem);
				}
			}
			return null;
		}

		public string CommandName
		{
			get
			{
				// Formatted once with the index and cached in the base class field.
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
