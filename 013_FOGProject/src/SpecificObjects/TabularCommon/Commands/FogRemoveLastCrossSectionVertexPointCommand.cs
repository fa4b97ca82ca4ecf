/*
 * Removes the last cross-section vertex and returns the command that appends it again, or null
 * when the table is missing or empty.
 */
using FOG.Common.Properties;
using FOG.Interfaces;


namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	public sealed class FogRemoveLastCrossSectionVertexPointCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{

		public FogRemoveLastCrossSectionVertexPointCommand(
			IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{ }

		public FOG.Interfaces.IDoCommand Do()
		{
			var vals = TableValues;
			if (vals != null && vals.PointCount > 0)
			{
				// Read before RemoveValue, because removal lowers PointCount and the undo command
				// needs this point.
				var point = (IFogCrossSectionTablePoint)vals.GetValue(vals.PointCount - 1);
				vals.RemoveValue(vals.PointCount - 1);
				return new FogAddCrossSectionVertexCommand(point, m_tableBasedItem);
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
