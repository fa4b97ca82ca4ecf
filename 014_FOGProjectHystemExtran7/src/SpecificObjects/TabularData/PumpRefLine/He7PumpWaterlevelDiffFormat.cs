/*
 * Defines the grid layout for pump tables keyed by a water level difference. Each row pairs a pump
 * output with a difference value stored in the Level property of
 * IHe7PumpOutputRefLineTabularPoint. The code matches the reference-line layout except for the
 * header of the second column and the metre unit, so both layouts read and write the same point
 * type.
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

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData.PumpRefLine
{
    /// <summary>
    /// Tabular data format for refline pump outputs.
    /// </summary>
    /// <seealso cref="He7TabularDataItemFormat"/>
    internal class He7PumpWaterlevelDiffFormat : He7TabularDataItemFormat
    {
        /// <summary>
        /// These keys select the property in GetValue and SetValue. The displayed headers are
        /// Res.PUMP_CURVE_OUTPUT and Res.PUMP_WATERLEVEL_DIFFERENCE.
        /// </summary>
        private const string LEVEL_COLUMN = "Level";
        private const string PUMP_OUTPUT_COLUMN = "Pump output";

        /// <summary>
        /// Creates data format for refline pump outputs.
        /// </summary>
        /// <param name="structure">Structure owning this tabular data.</param>
        public He7PumpWaterlevelDiffFormat(IFogStructure structure)
            : base(structure)
        {
            var levelColumn = new FogSpecialObjectTableDoubleColumn(PUMP_OUTPUT_COLUMN, Res.PUMP_CURVE_OUTPUT)
            {
                Units = Common.Properties.Resources.UNIT_CBM_S,
                Format = CreateDoubleFormat(3),
            };

            AddColumn(levelColumn);

            // Under this header the column still uses the LEVEL_COLUMN key, so the difference
            // value is read from and written to the point's Level property.
            var flowColumn = new FogSpecialObjectTableDoubleColumn(LEVEL_COLUMN, Res.PUMP_WATERLEVEL_DIFFERENCE)
            {
                Units = Common.Properties.Resources.UNIT_M,
                Format = CreateDoubleFormat(2),
            };

            AddColumn(flowColumn);

            // The difference is on the X axis in metres, and the output is on the Y axis.
            UnitX = Common.Properties.Resources.UNIT_M;
            UnitY = Common.Properties.Resources.UNIT_CBM_S;
        }

        /// <summary>
        /// The point at the row index is cast to IHe7PumpOutputRefLineTabularPoint. Any column name
        /// other than the two keys throws.
        /// </summary>
        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
        {
            if (column.Name == PUMP_OUTPUT_COLUMN)
                return ((IHe7PumpOutputRefLineTabularPoint)tabularItem.TableValues[index]).Output;

            if (column.Name == LEVEL_COLUMN)
                return ((IHe7PumpOutputRefLineTabularPoint)tabularItem.TableValues[index]).Level;

            throw new InvalidOperationException("Unknown column data were requiested");
        }

        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object objectValue)
        {
            // The item's ConvertToValidValue runs first, then the column rounding. For example, an
            // output of 0.04567 is stored as 0.046, and a difference of 1.005 is rounded to 2
            // decimals.
            var value = objectValue.ToDouble(0.0);
            value = tabularItem.ConvertToValidValue(value);

            if (column.Name == PUMP_OUTPUT_COLUMN)
            {
                ((IHe7PumpOutputRefLineTabularPoint)tabularItem.TableValues[index]).Output = System.Math.Round(value, 3);
                return;
            }

            if (column.Name == LEVEL_COLUMN)
            {
                ((IHe7PumpOutputRefLineTabularPoint)tabularItem.TableValues[index]).Level = System.Math.Round(value, 2);
                return;
            }

            throw new InvalidOperationException("Unknown column data were requiested");
        }

        /// <summary>
        /// Pasted column 0 sets Output and column 1 sets Level, following the order in which the
        /// columns were added.
        /// </summary>
        protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
        {
            return new ParseRulesForExternalPaste<IHe7PumpOutputRefLineTabularPoint>()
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
                    point.Level = value;
                },
                true);
        }
    }
}
