/*
 * Column layout and cell access for time-stamped outlet tables: a time span column and a water
 * level column in metres NN. GetValue and SetValue pick the column by name and read or write the
 * matching property of the row at the given index. They throw InvalidOperationException for any
 * other name. Cells pasted from outside are parsed by position, time first.
 */
using FOG.Project.GUI.DataGrid;
using FOG.Interfaces;
using FOG.Common;
using System;

using FOG.Project.SpecificObjects.TabularData;
using FOG.Project.SpecificObjects.TimeSeries;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries.OutletFull
{
    internal class He7OutletFullTimeFormat : FogTimeSeriesDataFormat
    {
        /// <summary>
        /// These names are both the column keys and what GetValue and SetValue compare against, so
        /// a renamed column must keep them in step.
        /// </summary>
        private const string TIME_COLUMN = "Time";
        private const string WATER_LEVEL_COLUMN = "Water Level";

        public He7OutletFullTimeFormat()
        {
            var timeColumn = new FogSpecialObjectTableTimeSpanColumn(TIME_COLUMN, Resources.OUTLET_CURVE_FULL_TIME)
            {
                Units = Common.Properties.Resources.UNIT_DAY_TIME_SPAN
            };
            AddColumn(timeColumn);

            // The column is given CreateDoubleFormat(3) as its Format.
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
            if (column.Name == TIME_COLUMN)
            {
                // The row is cast with as, so a row of another point type yields null and then a
                // NullReferenceException.
                return (tabularItem.TableValues[index] as IHe7OutletFullTimePoint).Time;
            }
            if (column.Name == WATER_LEVEL_COLUMN)
            {
                return (tabularItem.TableValues[index] as IHe7OutletFullTimePoint).WaterLevel;
            }
            throw new InvalidOperationException("Unknown column data were requested");
        }

        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object value)
        {
            if (column.Name == TIME_COLUMN)
            {
                // The value is turned into text and parsed, so "1.02:30:00" gives 1 day 2 h 30
                // min; text that TimeSpan.Parse rejects throws FormatException.
                var time = TimeSpan.Parse(Convert.ToString(value));
                (tabularItem.TableValues[index] as IHe7OutletFullTimePoint).Time = time;
                return;
            }
            if (column.Name == WATER_LEVEL_COLUMN)
            {
                var waterLevel = FogValuesConverter.ToDouble(value, 0);
                // The item's rounding runs first, then a three-decimal round: for
                // He7OutletFullTimeItem, 12.3456 becomes 12.35 and stays 12.35.
                waterLevel = (tabularItem as IFogDoubleFormater).ConvertToValidValue(waterLevel);
                (tabularItem.TableValues[index] as IHe7OutletFullTimePoint).WaterLevel = Math.Round(waterLevel, 3);
                return;
            }
            throw new InvalidOperationException("Unknown column data were requested");
        }

        /// <summary>
        /// Pasted column 0 is read as a time span and column 1 as a double, and each is assigned to
        /// the point by its lambda.
        /// </summary>
        protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
        {
            return new ParseRulesForExternalPaste<IHe7OutletFullTimePoint>()
            .ConstructTimespanValue(0, (point, time) => point.Time = time, false)
            .ConstructDoubleValue(1, (point, value) => point.WaterLevel = value, true);
        }
    }
}
