/*
 * Maps a two-column grid of pump output and level onto the Output and Level doubles of
 * IHe7PumpOutputRefLineTabularPoint rows. The constructor adds both columns with their unit
 * resources, sets UnitX to the level unit and sets UnitY to the output unit. GetValue reads one
 * cell and SetValue writes one, chosen by an exact match of the column Name against the private
 * constants.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
	using FOG.Common;
	using FOG.Interfaces;
	using FOG.Project.GUI.DataGrid;
	using FOG.Project.HystemExtran7;
	using FOG.Project.HystemExtran7.Properties;
	using System;

	internal class He7PumpOutputRefLineFormat : He7TabularDataItemFormat
	{
		/// <summary>
		/// Keys shared by the column constructors and both accessors; a column created under any
		/// other name would hit the exception branches.
		/// </summary>
		private const string LEVEL_COLUMN = "Level";
		private const string PUMP_OUTPUT_COLUMN = "Pump output";

		public He7PumpOutputRefLineFormat()
		{
            FogSpecialObjectTableDoubleColumn column = new FogSpecialObjectTableDoubleColumn(PUMP_OUTPUT_COLUMN, Resources.PUMP_CURVE_OUTPUT);
			column.Units = FOG.Common.Properties.Resources.UNIT_CBM_S;
            base.AddColumn(column);
            FogSpecialObjectTableDoubleColumn column2 = new FogSpecialObjectTableDoubleColumn(LEVEL_COLUMN, Resources.PUMP_CURVE_LEVEL);
			column2.Units = FOG.Common.Properties.Resources.UNIT_M_NN;
            base.AddColumn(column2);
            base.UnitX = FOG.Common.Properties.Resources.UNIT_M_NN;
            base.UnitY = FOG.Common.Properties.Resources.UNIT_CBM_S;
		}

        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
		{
			if (column.Name == PUMP_OUTPUT_COLUMN)
			{
				return ((IHe7PumpOutputRefLineTabularPoint) tabularItem.TableValues[index]).Output;
			}
            if (column.Name == LEVEL_COLUMN)
            {
                return ((IHe7PumpOutputRefLineTabularPoint)tabularItem.TableValues[index]).Level;
            }
			// Any other column name is rejected rather than answered with a default.
			throw new InvalidOperationException("Unknown column data were requiested");
		}


        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object objectValue)
		{
			// Every written value first becomes a double and then passes through the item's
			// ConvertToValidValue, so the stored value is that result rather than the raw input,
			// and the item must implement IFogDoubleFormater.
			double val = FogValuesConverter.ToDouble(objectValue, 0.0);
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
			throw new InvalidOperationException("Unknown column data were requiested");
		}
	}
}
