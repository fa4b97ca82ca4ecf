/*
 * Edits a throttle table that maps level to flow. Each row is an IHe7ThrottleFlowTabularPoint with
 * WaterLevel and FlowCapacity doubles. The constructor adds the level column first and the flow
 * column second, each with its unit resource, and sets the axis units to match. GetValue and
 * SetValue locate the row by index and the property by exact comparison of the column Name with
 * the two constants.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
	using FOG.Common;
	using FOG.Interfaces;
	using FOG.Project.GUI.DataGrid;
	using FOG.Project.HystemExtran7;
	using FOG.Project.HystemExtran7.Properties;
	using System;

	internal class He7ThrottleFlowFormat : He7TabularDataItemFormat
	{
		private const string LEVEL_COLUMN = "Level";
		private const string FLOW_COLUMN = "Flow";

		public He7ThrottleFlowFormat()
		{
            FogSpecialObjectTableDoubleColumn column = new FogSpecialObjectTableDoubleColumn(LEVEL_COLUMN, Resources.THROTTLE_CURVE_LEVEL);
			column.Units = FOG.Common.Properties.Resources.UNIT_M_NN;
			// The class does not define AddColumn, so this call reaches the same inherited method
			// as the base.AddColumn call below.
			this.AddColumn(column);

            FogSpecialObjectTableDoubleColumn column2 = new FogSpecialObjectTableDoubleColumn(FLOW_COLUMN, Resources.THROTTLE_CURVE_FLOW);
			column2.Units = FOG.Common.Properties.Resources.UNIT_CBM_S;
            base.AddColumn(column2);
            base.UnitX = FOG.Common.Properties.Resources.UNIT_M_NN;
            base.UnitY = FOG.Common.Properties.Resources.UNIT_CBM_S;
		}

        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
		{
			if (column.Name == LEVEL_COLUMN)
			{
				// The Level key is backed by WaterLevel and the Flow key by FlowCapacity; the keys
				// and the property names differ.
				return ((IHe7ThrottleFlowTabularPoint) tabularItem.TableValues[index]).WaterLevel;
			}
			if (column.Name == FLOW_COLUMN)
			{
				return ((IHe7ThrottleFlowTabularPoint) tabularItem.TableValues[index]).FlowCapacity;
			}
			throw new InvalidOperationException("Unknown column data were requiested");
		}

        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object objectValue)
		{
			double val = FogValuesConverter.ToDouble(objectValue, 0.0);
			// The value is converted and validated through the item's IFogDoubleFormater before
			// the branch is chosen, so the item must implement that interface for every write.
			val = ((IFogDoubleFormater) tabularItem).ConvertToValidValue(val);
			if (column.Name == LEVEL_COLUMN)
			{
				((IHe7ThrottleFlowTabularPoint) tabularItem.TableValues[index]).WaterLevel = val;
				return;
			}
			if (column.Name == FLOW_COLUMN)
			{
				((IHe7ThrottleFlowTabularPoint) tabularItem.TableValues[index]).FlowCapacity = val;
				return;
			}
			throw new InvalidOperationException("Unknown column data were requiested");
		}
	}
}
