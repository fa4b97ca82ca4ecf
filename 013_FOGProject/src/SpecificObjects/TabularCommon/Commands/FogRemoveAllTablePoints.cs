/*
 * Removes every point from an item's table and returns the command that adds them back, or null
 * when there is nothing to remove.
 */
using FOG.Common.Properties;
using FOG.Interfaces;
using System.Collections.Generic;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	public sealed class FogRemoveAllTablePoints : FogSpecialItemTableManupulationCommand, IDoCommand
	{
		public FogRemoveAllTablePoints(IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{
		}

		public IDoCommand Do()
		{
			var vals = TableValues;
			if (vals != null && vals.PointCount > 0)
			{
				// Points are copied in index order before Clear, so the undo command gets them
				// back in their original sequence; for example, three points give a list of
				// indexes 0, 1 and 2.
				var pts = new List<IFogSpecialTablePoint>(vals.PointCount);
				for (int i = 0; i < vals.PointCount; i++)
				{
					pts.Add(vals.GetValue(i));
				}

				vals.Clear();
				return new FogAddTablePointsCommand(pts, m_tableBasedItem);
			}
			return null;
		}

		public string CommandName
		{
			get
			{
				if (m_commandName == null)
				{
					m_commandName = Resources.COMMAND_REMOVE_ALL_VERTICES;
				}
				return m_commandName;
			}
		}
	}
}
