/*
 * Column layout and cell access for hourly outlet tables: an integer hour column and a water level
 * column in metres NN. GetValue and SetValue pick the column by name and read or write the
 * matching property of the row at the given index. They throw InvalidOperationException for any
 * other name. Cells pasted from outside are parsed by position, hour first.
 */
using FOG.Project.GUI.DataGrid;
using FOG.Interfaces;
using FOG.Common;
using System;

using FOG.Project.SpecificObjects.TabularData;
using FOG.Project.SpecificObjects.TimeSeries;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries.OutletTide
{
    internal class He7OutletTideTimeFormat : FogTimeSeriesDataFormat
    {
        /// <summary>
        /// These names are both the column keys and what GetValue and SetValue compare against, so
        /// a renamed column must keep them in step.
        /// </summary>
        private const string HOUR_COLUMN = "Hour";
        private const string WATER_LEVEL_COLUMN = "Water Level";

        public He7OutletTideTimeFormat()
        {
            var hourColumn = new FogSpecialObjectTableIntegerColumn(HOUR_COLUMN, Resources.OUTLET_CURVE_HOUR)
            {
                Units = Common.Properties.Resources.UNIT_HOUR
            };
            AddColumn(hourColumn);

            var waterLevelColumn = new FogSpecialObjectTableDoubleColumn(WATER_LEVEL_COLUMN, Resources.OUTLET_CURVE_WATER_LEVEL)
            {
                Units = Common.Properties.Resources.UNIT_M_NN,
                Format = CreateDoubleFormat(3)
            };
            AddColumn(waterLevelColumn);

            UnitX = String.Empty;
            UnitY = Common.Properties.Resources.UNIT_M_NN;
            TimeConverter = new FogRelativeTimeInfoConverter();
        }

        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
        {
            if (column.Name == HOUR_COLUMN)
            {
                // The row is cast with as, so a row of another point type yields null and then a
                // NullReferenceException.
                return (tabularItem.TableValues[index] as IHe7OutletTideTimePoint).Hour;
            }
            if (column.Name == WATER_LEVEL_COLUMN)
            {
                return (tabularItem.TableValues[index] as IHe7OutletTideTimePoint).WaterLevel;
            }
            throw new InvalidOperationException("Unknown column data were requiested");
        }

        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object value)
        {
            if (column.Name == HOUR_COLUMN)
            {
                // The hour is converted by FogValuesConverter.ToInteger and stored without further
                // checks or rounding.
                var hour = FogValuesConverter.ToInteger(value, 0);
                (tabularItem.TableValues[index] as IHe7OutletTideTimePoint).Hour = hour;
                return;
            }
            if (column.Name == WATER_LEVEL_COLUMN)
            {
                var waterLevel = FogValuesConverter.ToDouble(value, 0);
                // Unlike the time-stamped layout, the level gets only the item's rounding, so with
                // He7OutletTideTimeItem 12.3456 is stored as 12.35.
                waterLevel = (tabularItem as IFogDoubleFormater).ConvertToValidValue(waterLevel);
                (tabularItem.TableValues[index] as IHe7OutletTideTimePoint).WaterLevel = waterLevel;
                return;
            }
            throw new InvalidOperationException("Unknown column data were requiested");
        }

        protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
        {
            // Pasted column 0 is read as an integer hour and column 1 as a double, and each is
            // assigned to the point by its lambda.
            return new ParseRulesForExternalPaste<IHe7OutletTideTimePoint>()
            .ConstructIntValue(0, (point, hour) => point.Hour = hour, true)
            .ConstructDoubleValue(1, (point, value) => point.WaterLevel = value, true);
        }
    }
}
