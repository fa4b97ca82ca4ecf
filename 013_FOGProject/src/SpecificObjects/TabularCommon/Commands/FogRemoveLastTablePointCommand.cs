/*
 * Removes the last table point and returns a command that appends it again, or null when the table
 * is missing or empty.
 */
using FOG.Common.Properties;
using FOG.Interfaces;


namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	public sealed class FogRemoveLastTablePointCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{

		public FogRemoveLastTablePointCommand(
			IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{ }

		public IDoCommand Do()
		{
			var vals = TableValues;
			if (vals != null && vals.PointCount > 0)
			{
				// The point is read before removal; for example, with 4 points, index 3 is read
				// and then removed.
				var point = vals.GetValue(vals.PointCount - 1);
				vals.RemoveValue(vals.PointCount - 1);
				return new FogAddTablePointCommand(point, m_tableBasedItem);
			}
			return null;
		}

		public string CommandName
		{
			get
			{
				if (m_commandName == null)
				{
					m_commandName = Resources.COMMAND_REMOVE_LAST_VERTEX;
				}
				return m_commandName;
			}
		}
	}
}
