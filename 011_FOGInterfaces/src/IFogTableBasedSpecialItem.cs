/*
 * Narrows the inherited TableValues to ITableValues, and adds calls to mark the table modified and
 * apply its changes, plus an event for changes to non-tabular properties.
 */
using System;
using ESRI.ArcGIS.Carto;

namespace FOG.Interfaces
{
	public interface IFogTableBasedSpecialItem: IFogTableBasedSpecialObject
	{
		new ITableValues TableValues { get; }

		void SetTableModified();
		void ApplyTableChanges();
 		event EventHandler NonTabularPropertiesChanged;
	}
}
