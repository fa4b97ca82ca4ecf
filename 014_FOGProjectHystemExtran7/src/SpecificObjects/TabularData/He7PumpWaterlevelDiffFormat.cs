/*
 * Pairs pump output with a water level difference in a two-column grid. The rows are the same
 * IHe7PumpOutputRefLineTabularPoint points used for level-based pump tables. The constructor
 * registers both double columns and the axis units. GetValue and SetValue route each cell by the
 * column's Name, and writes are converted and validated through the item before they are stored.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
	using FOG.Common;
	using FOG.Interfaces;
	using FOG.Project.GUI.DataGrid;
	using FOG.Project.HystemExtran7;
	using FOG.Project.HystemExtran7.Properties;
	using System;

	internal class He7PumpWaterlevelDiffFormat : He7TabularDataItemFormat
	{
		private const string LEVEL_COLUMN = "Level";
		private const string PUMP_OUTPUT_COLUMN = "Pump output";

        public He7PumpWaterlevelDiffFormat()
		{
            FogSpecialObjectTableDoubleColumn column = new FogSpecialObjectTableDoubleColumn(PUMP_OUTPUT_COLUMN, Resources.PUMP_CURVE_OUTPUT);
			column.Units = FOG.Common.Properties.Resources.UNIT_CBM_S;
            base.AddColumn(column);
            FogSpecialObjectTableDoubleColumn column2 = new FogSpecialObjectTableDoubleColumn(LEVEL_COLUMN, Resources.PUMP_WATERLEVEL_DIFFERENCE);
			// This column and UnitX use UNIT_M, not the UNIT_M_NN that the level-based pump
			// formats use.
			column2.Units = FOG.Common.Properties.Resources.UNIT_M;
            base.AddColumn(column2);
            base.UnitX = FOG.Common.Properties.Resources.UNIT_M;
            base.UnitY = FOG.Common.Properties.Resources.UNIT_CBM_S;
		}

        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
		{
			if (column.Name == PUMP_OUTPUT_COLUMN)
			{
				// The row is read through IHe7PumpOutputRefLineTabularPoint, so the difference
				// entered in the Level column is kept in that interface's Level property.
				return ((IHe7PumpOutputRefLineTabularPoint) tabularItem.TableValues[index]).Output;
			}
            if (column.Name == LEVEL_COLUMN)
            {
                return ((IHe7PumpOutputRefLineTabularPoint)tabularItem.TableValues[index]).Level;
            }
			throw new InvalidOperationException("Unknown column data were requiested");
		}


        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object objectValue)
		{
			double val = FogValuesConverter.ToDouble(objectValue, 0.0);
			// The item must implement IFogDoubleFormater. Its ConvertToValidValue decides the
			// value that is stored, and it runs before the column name is checked.
			val = ((IFogDoubleFormater) tabularItem).ConvertToValidValue(val);
			if (column.Name == PUMP_OUTPUT_COLUMN)
			{
				((IHe7PumpOutputRefLineTabularPoint) tabularItem.TableValues[index]).Output = val;
				return;
			}
			if (column.Name == LEVEL_COLUMN)
			{
				((IHe7PumpOutputRefLineTabularPoint) tabularItem.TableValues[index]).Level = val;
				return;
			}
			// Thrown for any column other than the two keys, after the value has already been
			// converted.
			throw new InvalidOperationException("Unknown column data were requiested");
		}
	}
}
