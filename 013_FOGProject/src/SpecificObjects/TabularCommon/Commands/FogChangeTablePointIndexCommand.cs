using FOG.Common.Properties;
using FOG.Interfaces;
using System;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	/// <summary>
	/// Moves one table point from one index to another; undo moves it back.
	/// </summary>
	public sealed class FogChangeTablePointIndexCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{
		private readonly int m_originIndex;
		private readonly int m_destinationIndex;

		public FogChangeTablePointIndexCommand(
			int originIndex,
			int destinationIndex,
			IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{
			m_originIndex = originIndex;
			m_destinationIndex = destinationIndex;
		}

		public IDoCommand Do()
		{
			var vals = TableValues;
			if (vals != null && m_originIndex < vals.PointCount && m_originIndex != m_destinationIndex)
			{
				var point = vals.GetValue(m_originIndex);
				vals.RemoveValue(m_originIndex);
				int destinationIndex = m_destinationIndex;
				if (destinationIndex < vals.PointCount)
				{
					vals.InsertValue(destinationIndex, point);
				}
				else
				{
					destinationIndex = vals.PointCount;
					vals.AddValue(point);
				}
				return new FogChangeTablePointIndexCommand(destinationIndex, m_originIndex, m_tableBasedItem);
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
						Resources.COMMAND_CHANGE_VERTEX_INDEX_TEMPLATE_FROMTO, m_originIndex, m_destinationIndex);
				}
				return m_commandName;
			}
		}
	}
}
