/*
 * Defines the grid layout for pump reference-line tables, in which each row pairs a pump output
 * with an absolute level. The constructor adds the output column and the level column and sets the
 * axis units. GetValue and SetValue route cells by column name to Output or Level of the
 * IHe7PumpOutputRefLineTabularPoint at the row index. External paste fills the same two properties
 * by column position.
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
    internal class He7PumpOutputRefLineFormat : He7TabularDataItemFormat
    {
        /// <summary>
        /// These keys are matched against column.Name in GetValue and SetValue. The visible headers
        /// come from Res.PUMP_CURVE_OUTPUT and Res.PUMP_CURVE_LEVEL instead.
        /// </summary>
        private const string LEVEL_COLUMN = "Level";
        private const string PUMP_OUTPUT_COLUMN = "Pump output";

        /// <summary>
        /// Creates data format for refline pump outputs.
        /// </summary>
        /// <param name="structure">Structure owning this tabular data.</param>
        public He7PumpOutputRefLineFormat(IFogStructure structure)
            : base(structure)
        {
            // The output column is added first and the level column second, which gives the paste
            // positions 0 and 1 used below.
            var levelColumn = new FogSpecialObjectTableDoubleColumn(PUMP_OUTPUT_COLUMN, Res.PUMP_CURVE_OUTPUT)
            {
                Units = Common.Properties.Resources.UNIT_CBM_S,
                Format = CreateDoubleFormat(3),
            };

            AddColumn(levelColumn);

            var flowColumn = new FogSpecialObjectTableDoubleColumn(LEVEL_COLUMN, Res.PUMP_CURVE_LEVEL)
            {
                Units = Common.Properties.Resources.UNIT_M_NN,
                Format = CreateDoubleFormat(2),
            };

            AddColumn(flowColumn);

            // The level is the X axis and the output is the Y axis, both in the units the two
            // columns use.
            UnitX = Common.Properties.Resources.UNIT_M_NN;
            UnitY = Common.Properties.Resources.UNIT_CBM_S;
        }

        /// <summary>
        /// An unknown column name throws InvalidOperationException. A point that is not an
        /// IHe7PumpOutputRefLineTabularPoint fails at the cast.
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
            // The value first passes through the item's ConvertToValidValue and is then rounded
            // for its column: 3 decimals for output, 2 for level. For example, a level of 12.3456
            // becomes 12.35, if the item's conversion leaves it unchanged.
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
        /// Pasted column 0 goes to Output and column 1 goes to Level.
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
