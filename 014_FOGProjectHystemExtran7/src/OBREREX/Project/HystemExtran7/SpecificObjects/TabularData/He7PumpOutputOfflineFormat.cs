/*
 * Defines the grid layout of a pump's on/off table, with output, minimum level and maximum level
 * columns. It reads and writes those three fields of each row directly.
 */
using System;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
	internal class He7PumpOutputOfflineFormat : He7TabularDataItemFormat
	{
		/// <summary>
		/// These names are the keys GetValue and SetValue match on.
		/// </summary>
		private const string MAX_LEVEL_COLUMN = "Max level";
		private const string MIN_LEVEL_COLUMN = "Min level";
		private const string PUMP_OUTPUT_COLUMN = "Pump output";

		/// <summary>
		/// Columns are added in this order: output first, then minimum level, then maximum level.
		/// </summary>
		public He7PumpOutputOfflineFormat()
		{
			FogSpecialObjectTableDoubleColumn inflow = new FogSpecialObjectTableDoubleColumn(PUMP_OUTPUT_COLUMN, Resources.PUMP_CURVE_OUTPUT)
			                                           	{Units = FOG.Common.Properties.Resources.UNIT_CBM_S};
			AddColumn(inflow);

			FogSpecialObjectTableDoubleColumn volume = new FogSpecialObjectTableDoubleColumn(MIN_LEVEL_COLUMN, Resources.PUMP_CURVE_MIN_LEVEL)
			                                           	{Units = FOG.Common.Properties.Resources.UNIT_M3};
			AddColumn(volume);

			FogSpecialObjectTableDoubleColumn networkLevel = new FogSpecialObjectTableDoubleColumn(MAX_LEVEL_COLUMN, Resources.PUMP_CURVE_MAX_LEVEL)
			                                                 	{Units = FOG.Common.Properties.Resources.UNIT_M3};
			AddColumn(networkLevel);

			UnitX = FOG.Common.Properties.Resources.UNIT_M3;
			UnitY = FOG.Common.Properties.Resources.UNIT_CBM_S;
		}

		/// <summary>
		/// Values are returned as stored, without ConvertToValidValue. Each row must be an on/off
		/// pump point, or the cast throws InvalidCastException.
		/// </summary>
		public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
		{
			if (column.Name == PUMP_OUTPUT_COLUMN)
			{
				return ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).Output;
			}

			if (column.Name == MAX_LEVEL_COLUMN)
			{
				return ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MaxLevel;
			}

			if (column.Name == MIN_LEVEL_COLUMN)
			{
				return ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MinLevel;
			}

			throw new InvalidOperationException("Unknown column data were requiested");
		}

		public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object objectValue)
		{
			// Every write is converted to double and passed through the item's ConvertToValidValue
			// before the column is chosen.
			double valueD = FogValuesConverter.ToDouble(objectValue, 0);
			valueD = tabularItem.ConvertToValidValue(valueD);

			if (column.Name == PUMP_OUTPUT_COLUMN)
			{
				((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).Output = valueD;
				return;
			}

			if (column.Name == MAX_LEVEL_COLUMN)
			{
				((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MaxLevel = valueD;
				return;
			}

			if (column.Name == MIN_LEVEL_COLUMN)
			{
				((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MinLevel = valueD;
				return;
			}

			// A column name that matches none of the three constants is rejected.
			throw new InvalidOperationException("Unknown column data were requiested");
		}
	}
}
