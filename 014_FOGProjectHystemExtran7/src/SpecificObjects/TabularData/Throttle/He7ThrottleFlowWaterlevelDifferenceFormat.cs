/*
 * Defines a throttle grid layout whose first column holds a water level difference rather than an
 * absolute level. It stores that difference in the WaterLevel property of the same
 * IHe7ThrottleFlowTabularPoint the plain throttle layout uses, with flow in the second column.
 * Cell access and paste mapping follow the throttle layout key for key. Only the header resource
 * of the first column differs.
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
    internal class He7ThrottleFlowWaterlevelDifferenceFormat : He7TabularDataItemFormat
    {
        /// <summary>
        /// These keys are shared with the plain throttle layout, so the same column names select
        /// WaterLevel and FlowCapacity in both layouts.
        /// </summary>
        private const string LEVEL_COLUMN = "Level";
        private const string FLOW_COLUMN = "Flow";

        public He7ThrottleFlowWaterlevelDifferenceFormat(IFogStructure structure)
            : base(structure)
        {
            // The header reads as a water level difference, but the key is LEVEL_COLUMN, so the
            // value lands in WaterLevel.
            var levelColumn = new FogSpecialObjectTableDoubleColumn(LEVEL_COLUMN, Res.THROTTLE_WATERLEVEL_DIFFERENCE)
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

            // The difference in metres is the X axis and the flow is the Y axis.
            UnitX = Common.Properties.Resources.UNIT_M;
            UnitY = Common.Properties.Resources.UNIT_CBM_S;
        }

        /// <summary>
        /// The row's point is cast to IHe7ThrottleFlowTabularPoint. A column other than Level or
        /// Flow throws.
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
            // The cell is converted to a double, adjusted by the item's ConvertToValidValue, and
            // then rounded to 3 decimals for either column. For example, a difference of 0.2504 is
            // stored as 0.25.
            var value = objectValue.ToDouble(0.0);
            value = tabularItem.ConvertToValidValue(value);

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

            throw new InvalidOperationException("Unknown column data were requested");
        }
        /// <summary>
        /// Paste position 0 fills WaterLevel, which holds the difference, and position 1 fills
        /// FlowCapacity.
        /// </summary>
        protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
        {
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
