/*
 * Defines the grid layout for pump on/off tables, in which each row holds a pump output together
 * with a minimum and a maximum level. The constructor registers three double columns and the axis
 * units. GetValue and SetValue then link each grid cell to the matching property of the
 * IHe7PumpOutputOnOffTabularPoint stored at that row index. CreateParseRulesForExternalPaste maps
 * pasted columns to the same properties by position.
 */
using System;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;
using FOG.Project.SpecificObjects.TabularData;
using Res = FOG.Project.HystemExtran7.Properties.Resources;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData.PumpOnOff
{
    /// <summary>
    /// Tabular data format for onoff mode related to pump outputs.
    /// </summary>
    /// <seealso cref="He7TabularDataItemFormat"/>
    internal class He7PumpOutputOfflineFormat : He7TabularDataItemFormat
    {
        /// <summary>
        /// These strings are the internal column keys, not the displayed headers, which come from
        /// the Res entries. GetValue and SetValue find the target property by comparing column.Name
        /// with these constants, so a key must stay identical in the constructor and in both
        /// lookups.
        /// </summary>
        private const string MAX_LEVEL_COLUMN = "Max level";
        private const string MIN_LEVEL_COLUMN = "Min level";
        private const string PUMP_OUTPUT_COLUMN = "Pump output";

        /// <summary>
        /// Creates data format for ondoff pump outputs.
        /// </summary>
        /// <param name="structure">Structure owning this tabular data.</param>
        public He7PumpOutputOfflineFormat(IFogStructure structure)
            : base(structure)
        {
            // The output column is added first, then the minimum level, then the maximum level.
            // This order matches the paste indexes 0, 1 and 2 in CreateParseRulesForExternalPaste.
            var pumpOutputColumn = new FogSpecialObjectTableDoubleColumn(PUMP_OUTPUT_COLUMN, Res.PUMP_CURVE_OUTPUT)
            {
                Units = Common.Properties.Resources.UNIT_CBM_S,
                Format = CreateDoubleFormat(3),
            };

            AddColumn(pumpOutputColumn);

            var minLevelColumn = new FogSpecialObjectTableDoubleColumn(MIN_LEVEL_COLUMN, Res.PUMP_CURVE_MIN_LEVEL)
            {
                Units = Common.Properties.Resources.UNIT_M3,
                Format = CreateDoubleFormat(2),
            };

            AddColumn(minLevelColumn);

            var maxLevelColumn = new FogSpecialObjectTableDoubleColumn(MAX_LEVEL_COLUMN, Res.PUMP_CURVE_MAX_LEVEL)
            {
                Units = Common.Properties.Resources.UNIT_M3,
                Format = CreateDoubleFormat(2),
            };

            AddColumn(maxLevelColumn);

            // UnitX is the level unit and UnitY is the output unit, the same units given to the
            // level columns and the output column above.
            UnitX = Common.Properties.Resources.UNIT_M3;
            UnitY = Common.Properties.Resources.UNIT_CBM_S;
        }

        /// <summary>
        /// The row is read from tabularItem.TableValues[index] and cast to
        /// IHe7PumpOutputOnOffTabularPoint, so a table holding another point type fails at the
        /// cast. A column whose name matches none of the three keys ends in the exception below.
        /// </summary>
        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
        {
            if (column.Name == PUMP_OUTPUT_COLUMN)
                return ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).Output;

            if (column.Name == MAX_LEVEL_COLUMN)
                return ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MaxLevel;

            if (column.Name == MIN_LEVEL_COLUMN)
                return ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MinLevel;

            throw new InvalidOperationException("Unknown column data were requiested");
        }

        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object objectValue)
        {
            // The cell value goes through two steps: first the item's own ConvertToValidValue,
            // then rounding to the column's precision in the branch below. For example, an output
            // of 1.23456 is stored as 1.235, and a maximum level of 4.567 is stored as 4.57, if
            // the item's conversion leaves them unchanged.
            var value = objectValue.ToDouble(0.0);
            value = tabularItem.ConvertToValidValue(value);

            if (column.Name == PUMP_OUTPUT_COLUMN)
            {
                ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).Output = System.Math.Round(value, 3);
                // Each branch returns after it assigns, so a matched column never reaches the
                // exception at the end.
                return;
            }

            if (column.Name == MAX_LEVEL_COLUMN)
            {
                ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MaxLevel = System.Math.Round(value, 2);
                return;
            }

            if (column.Name == MIN_LEVEL_COLUMN)
            {
                ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MinLevel = System.Math.Round(value, 2);
                return;
            }

            throw new InvalidOperationException("Unknown column data were requiested");
        }

        protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
        {
            // Pasted column 0 sets Output, column 1 sets MinLevel and column 2 sets MaxLevel.
            // These are the same positions the columns were added in.
            return new ParseRulesForExternalPaste<IHe7PumpOutputOnOffTabularPoint>()
                .ConstructDoubleValue(
                0,
                (point, time) =>
                {
                    point.Output = time;
                },
                true)
                .ConstructDoubleValue(
                1,
                (point, value) =>
                {
                    point.MinLevel = value;
                },
                true)
                .ConstructDoubleValue(
                2,
                (point, value) =>
                {
                    point.MaxLevel = value;
                },
                true);
        }
    }
}
