/*
 * Edits a time series of water levels against time spans for an outlet. Each row is an
 * IHe7OutletFullTimePoint with a TimeSpan Time and a double WaterLevel. The constructor adds a
 * time-span column and a double column, leaves UnitX empty, sets UnitY to UNIT_M_NN and installs a
 * FogRelativeTimeInfoConverter as the base TimeConverter. The two columns are written differently:
 * only the water level is converted and validated through the item.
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

	internal class He7OutletFullTimeFormat : FogTimeSeriesDataFormat
	{
		private const string TIME_COLUMN = "Time";
		private const string WATER_LEVEL_COLUMN = "Water Level";

		public He7OutletFullTimeFormat()
		{
            FogSpecialObjectTableTimeSpanColumn column = new FogSpecialObjectTableTimeSpanColumn(TIME_COLUMN, Resources.OUTLET_CURVE_FULL_TIME);
			column.Units = FOG.Common.Properties.Resources.UNIT_DAY_TIME_SPAN;
            base.AddColumn(column);
            FogSpecialObjectTableDoubleColumn column2 = new FogSpecialObjectTableDoubleColumn(WATER_LEVEL_COLUMN, Resources.OUTLET_CURVE_WATER_LEVEL);
			column2.Units = FOG.Common.Properties.Resources.UNIT_M_NN;
            base.AddColumn(column2);
            base.UnitX = string.Empty;
            base.UnitY = FOG.Common.Properties.Resources.UNIT_M_NN;
            // A new converter instance is created for each format object.
            base.TimeConverter = new FogRelativeTimeInfoConverter();
		}

        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
		{
			if (column.Name == TIME_COLUMN)
			{
				// Returned as a boxed TimeSpan, matching the time-span column type.
				return ((IHe7OutletFullTimePoint) tabularItem.TableValues[index]).Time;
			}
            if (column.Name == WATER_LEVEL_COLUMN)
            {
                return ((IHe7OutletFullTimePoint)tabularItem.TableValues[index]).WaterLevel;
            }
			throw new InvalidOperationException("Unknown column data were requiested");
		}

        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object value)
		{
			if (column.Name == TIME_COLUMN)
			{
				// The value must arrive as a boxed TimeSpan. The cast unboxes it directly, so null
				// or any other type throws instead of being converted, and no validity conversion
				// is applied to times.
				TimeSpan span = (TimeSpan)value;
				((IHe7OutletFullTimePoint) tabularItem.TableValues[index]).Time = span;
				return;
			}
			if (column.Name == WATER_LEVEL_COLUMN)
			{
				// Only this branch needs the item to implement IFogDoubleFormater, because a time
				// write never casts the item.
				double val = FogValuesConverter.ToDouble(value, 0.0);
				val = ((IFogDoubleFormater) tabularItem).ConvertToValidValue(val);
				((IHe7OutletFullTimePoint) tabularItem.TableValues[index]).WaterLevel = val;
				return;
			}
			// Reached for any column other than the two keys; nothing is written.
			throw new InvalidOperationException("Unknown column data were requiested");
		}
	}
}
