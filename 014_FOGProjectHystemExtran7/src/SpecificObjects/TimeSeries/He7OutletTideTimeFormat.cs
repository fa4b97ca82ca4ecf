/*
 * Edits an outlet tide series in which each IHe7OutletTideTimePoint row pairs an integer Hour with
 * a double WaterLevel. The constructor adds an integer hour column and a double level column,
 * leaves UnitX empty, sets UnitY to UNIT_M_NN and installs a FogRelativeTimeInfoConverter as the
 * TimeConverter. GetValue and SetValue select the property by exact comparison of the column's
 * Name with the two constants.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
	using FOG.Common;
	using FOG.Interfaces;
	using FOG.Project;
	using FOG.Project.GUI.DataGrid;
	using FOG.Project.HystemExtran7;
	using FOG.Project.HystemExtran7.Properties;
	using FOG.Project.SpecificObjects.TabularData;
	using FOG.Project.SpecificObjects.TimeSeries;
	using System;

	internal class He7OutletTideTimeFormat : FogTimeSeriesDataFormat
	{
		private const string HOUR_COLUMN = "Hour";
		private const string WATER_LEVEL_COLUMN = "Water Level";

		public He7OutletTideTimeFormat()
		{
            // An integer column, unlike the other formats here, which use double or time-span
            // columns for their first axis.
            FogSpecialObjectTableIntegerColumn column = new FogSpecialObjectTableIntegerColumn(HOUR_COLUMN, Resources.OUTLET_CURVE_HOUR);
			column.Units = FOG.Common.Properties.Resources.UNIT_HOUR;
            base.AddColumn(column);
            FogSpecialObjectTableDoubleColumn column2 = new FogSpecialObjectTableDoubleColumn(WATER_LEVEL_COLUMN, Resources.OUTLET_CURVE_WATER_LEVEL);
			column2.Units = FOG.Common.Properties.Resources.UNIT_M_NN;
            base.AddColumn(column2);
            base.UnitX = string.Empty;
            base.UnitY = FOG.Common.Properties.Resources.UNIT_M_NN;
            base.TimeConverter = new FogRelativeTimeInfoConverter();
		}

        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
		{
			if (column.Name == HOUR_COLUMN)
			{
				// Returned as a boxed int, in step with the integer column type.
				return ((IHe7OutletTideTimePoint) tabularItem.TableValues[index]).Hour;
			}
            if (column.Name == WATER_LEVEL_COLUMN)
            {
                return ((IHe7OutletTideTimePoint)tabularItem.TableValues[index]).WaterLevel;
            }
			throw new InvalidOperationException("Unknown column data were requiested");
		}


        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object value)
		{
			if (column.Name == HOUR_COLUMN)
			{
				// Hours go through FogValuesConverter.ToInteger with 0 as its default argument and
				// are stored as returned: ConvertToValidValue is not applied, so the item is not
				// cast to IFogDoubleFormater on this branch.
				int hour = FogValuesConverter.ToInteger(value, 0);
				((IHe7OutletTideTimePoint) tabularItem.TableValues[index]).Hour = hour;
				return;
			}
			if (column.Name == WATER_LEVEL_COLUMN)
			{
				double val = FogValuesConverter.ToDouble(value, 0.0);
				// Water levels, unlike hours, are passed through the item's ConvertToValidValue,
				// so the item must implement IFogDoubleFormater for this column.
				val = ((IFogDoubleFormater) tabularItem).ConvertToValidValue(val);
				((IHe7OutletTideTimePoint) tabularItem.TableValues[index]).WaterLevel = val;
				return;
			}
			// Any other column name ends here without changing the row.
			throw new InvalidOperationException("Unknown column data were requiested");
		}
	}
}
