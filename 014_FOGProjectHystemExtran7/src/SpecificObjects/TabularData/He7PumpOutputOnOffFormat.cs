/*
 * Shows and edits a pump table in a data grid, where each row holds an output value plus a minimum
 * and a maximum level, all stored as doubles on IHe7PumpOutputOnOffTabularPoint rows. The
 * constructor registers three double columns with their unit resources and sets the chart axis
 * units. GetValue and SetValue then pick the cell by comparing the column's Name with the private
 * constants. Both accessors cast the row at the given index to the point interface, so every entry
 * in TableValues must implement it.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
	using FOG.Common;
	using FOG.Interfaces;
	using FOG.Project.GUI.DataGrid;
	using FOG.Project.HystemExtran7;
	using FOG.Project.HystemExtran7.Properties;
	using System;

	internal class He7PumpOutputOnOffFormat : He7TabularDataItemFormat
	{
		/// <summary>
		/// Internal column keys: each is passed as a column's Name and matched exactly in GetValue
		/// and SetValue, so the constructor and both accessors must keep using these constants. The
		/// visible captions come from Resources instead.
		/// </summary>
		private const string MAX_LEVEL_COLUMN = "Max level";
		private const string MIN_LEVEL_COLUMN = "Min level";
		private const string PUMP_OUTPUT_COLUMN = "Pump output";

		public He7PumpOutputOnOffFormat()
		{
            FogSpecialObjectTableDoubleColumn column = new FogSpecialObjectTableDoubleColumn(PUMP_OUTPUT_COLUMN, Resources.PUMP_CURVE_OUTPUT);
			column.Units = FOG.Common.Properties.Resources.UNIT_CBM_S;
            base.AddColumn(column);
            FogSpecialObjectTableDoubleColumn column2 = new FogSpecialObjectTableDoubleColumn(MIN_LEVEL_COLUMN, Resources.PUMP_CURVE_MIN_LEVEL);
			column2.Units = FOG.Common.Properties.Resources.UNIT_M_NN;
            base.AddColumn(column2);
            FogSpecialObjectTableDoubleColumn column3 = new FogSpecialObjectTableDoubleColumn(MAX_LEVEL_COLUMN, Resources.PUMP_CURVE_MAX_LEVEL);
			column3.Units = FOG.Common.Properties.Resources.UNIT_M_NN;
            base.AddColumn(column3);
            // X takes the same UNIT_M_NN unit as both level columns, and Y the same UNIT_CBM_S
            // unit as the output column.
            base.UnitX = FOG.Common.Properties.Resources.UNIT_M_NN;
            base.UnitY = FOG.Common.Properties.Resources.UNIT_CBM_S;
		}

        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
		{
			if (column.Name == PUMP_OUTPUT_COLUMN)
			{
				return ((IHe7PumpOutputOnOffTabularPoint) tabularItem.TableValues[index]).Output;
			}
            if (column.Name == MAX_LEVEL_COLUMN)
            {
                return ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MaxLevel;
            }
            if (column.Name == MIN_LEVEL_COLUMN)
            {
                return ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MinLevel;
            }
			// Reached only for a column whose Name matches none of the three keys; no default
			// value is returned.
			throw new InvalidOperationException("Unknown column data were requiested");
		}


        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object objectValue)
		{
			// Conversion and ConvertToValidValue run before the column is checked, so the item
			// must implement IFogDoubleFormater even when the column turns out to be unknown.
			double val = FogValuesConverter.ToDouble(objectValue, 0.0);
			val = ((IFogDoubleFormater) tabularItem).ConvertToValidValue(val);
			if (column.Name == PUMP_OUTPUT_COLUMN)
			{
				((IHe7PumpOutputOnOffTabularPoint) tabularItem.TableValues[index]).Output = val;
				return;
			}
			if (column.Name == MAX_LEVEL_COLUMN)
			{
				((IHe7PumpOutputOnOffTabularPoint) tabularItem.TableValues[index]).MaxLevel = val;
				return;
			}
			if (column.Name == MIN_LEVEL_COLUMN)
			{
				((IHe7PumpOutputOnOffTabularPoint) tabularItem.TableValues[index]).MinLevel = val;
				return;
			}
			throw new InvalidOperationException("Unknown column data were requiested");
		}
	}
}
