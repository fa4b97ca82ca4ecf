/*
 * Defines the grid layout that He7ThrottleFlowDataset uses for throttle curves, in which each row
 * pairs a water level in metres with a flow in cubic metres per second. GetValue and SetValue
 * connect the Level and Flow cells to WaterLevel and FlowCapacity of the
 * IHe7ThrottleFlowTabularPoint at the row index. Pasted data fills the same properties by column
 * position.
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

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData.Throttle
{
    internal class He7ThrottleFlowFormat : He7TabularDataItemFormat
    {
        /// <summary>
        /// GetValue and SetValue compare column.Name with these keys. The headers shown to the user
        /// come from the THROTTLE_CURVE resources.
        /// </summary>
        private const string LEVEL_COLUMN = "Level";
        private const string FLOW_COLUMN = "Flow";

        public He7ThrottleFlowFormat(IFogStructure structure)
            : base(structure)
        {
            // The level column comes first and the flow column second, so paste position 0 is the
            // level and position 1 is the flow.
            var levelColumn = new FogSpecialObjectTableDoubleColumn(LEVEL_COLUMN, Res.THROTTLE_CURVE_LEVEL)
            {
                Units = Common.Properties.Resources.UNIT_M,
                Format = CreateDoubleFormat(3),
            };

            AddColumn(levelColumn);

            var flowColumn = new FogSpecialObjectTableDoubleColumn(FLOW_COLUMN, Res.THROTTLE_CURVE_FLOW)
            {
                Units = Common.Properties.Resources.UNIT_CBM_S,
                Format = CreateDoubleFormat(3),
            };

            AddColumn(flowColumn);

            // These units match He7ThrottleFlowTabularPoint.ToEsriPoint, which puts WaterLevel on
            // X and FlowCapacity on Y.
            UnitX = Common.Properties.Resources.UNIT_M;
            UnitY = Common.Properties.Resources.UNIT_CBM_S;
        }

        /// <summary>
        /// An unknown column name throws InvalidOperationException.
        /// </summary>
        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
        {
            if (column.Name == LEVEL_COLUMN)
                return ((IHe7ThrottleFlowTabularPoint)tabularItem.TableValues[index]).WaterLevel;

            if (column.Name == FLOW_COLUMN)
                return ((IHe7ThrottleFlowTabularPoint)tabularItem.TableValues[index]).FlowCapacity;

            throw new InvalidOperationException("Unknown column data were requiested");
        }

        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object objectValue)
        {
            // For a throttle item, ConvertToValidValue already rounds to 3 decimals, so the
            // Round(value, 3) below changes nothing. For example, 0.12345 becomes 0.123 in the
            // first step and stays 0.123.
            var value = objectValue.ToDouble(0.0);
            value = tabularItem.ConvertToValidValue(value);

            // Flow is checked before level here, while GetValue checks level first. The order does
            // not matter, because the keys differ.
            if (column.Name == FLOW_COLUMN)
            {
                ((IHe7ThrottleFlowTabularPoint)tabularItem.TableValues[index]).FlowCapacity = System.Math.Round(value, 3);
                return;
            }

            if (column.Name == LEVEL_COLUMN)
            {
                ((IHe7ThrottleFlowTabularPoint)tabularItem.TableValues[index]).WaterLevel = System.Math.Round(value, 3);
                return;
            }

            throw new InvalidOperationException("Unknown column data were requiested");
        }

        protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
        {
            // Pasted column 0 sets WaterLevel and column 1 sets FlowCapacity.
            return new ParseRulesForExternalPaste<IHe7ThrottleFlowTabularPoint>()
                .ConstructDoubleValue(
                0,
                (point, time) =>
                {
                    point.WaterLevel = time;
                },
                true)
                .ConstructDoubleValue(
                1,
                (point, value) =>
                {
                    point.FlowCapacity = value;
                },
                true);
        }
    }
}
