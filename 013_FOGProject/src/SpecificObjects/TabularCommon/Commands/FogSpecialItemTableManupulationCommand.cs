/*
 * Shared base for the table-editing commands: it holds the target item and a cached command name,
 * and it reads the item's table on demand.
 */
using FOG.Interfaces;
using System;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	public abstract class FogSpecialItemTableManupulationCommand
	{
		protected IFogTableBasedSpecialItem m_tableBasedItem;
		protected string m_commandName;

		protected FogSpecialItemTableManupulationCommand(
			IFogTableBasedSpecialItem tableBasedItem)
		{
			if (tableBasedItem == null)
			{
				// Rejects a null item at construction time, so m_tableBasedItem is never null in
				// the derived Do methods.
				throw new ArgumentNullException("tableBasedItem");
			}

			m_tableBasedItem = tableBasedItem;
		}

		protected ITableValues TableValues
		{
			get
			{
				// Read afresh on each access, so Do sees the item's current table, which may be
				// null.
				return m_tableBasedItem.TableValues;
			}
		}
	}
}
