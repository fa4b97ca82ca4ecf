/*
 * Edits a throttle table that maps a water level difference to flow. It uses the same
 * IHe7ThrottleFlowTabularPoint rows and the same Level and Flow keys as the level-based throttle
 * format. The constructor registers both double columns and sets UnitX to UNIT_M and UnitY to
 * UNIT_CBM_S. GetValue and SetValue pick the property by the column's Name, and writes pass
 * through the item's conversion first.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
	using FOG.Common;
	using FOG.Interfaces;
	using FOG.Project.GUI.DataGrid;
	using FOG.Project.HystemExtran7;
	using FOG.Project.HystemExtran7.Properties;
	using System;

	internal class He7ThrottleFlowWaterlevelDifferenceFormat : He7TabularDataItemFormat
	{
		private const string LEVEL_COLUMN = "Level";
		private const string FLOW_COLUMN = "Flow";

		public He7ThrottleFlowWaterlevelDifferenceFormat()
		{
            FogSpecialObjectTableDoubleColumn column = new FogSpecialObjectTableDoubleColumn(LEVEL_COLUMN, Resources.THROTTLE_WATERLEVEL_DIFFERENCE);
			// The difference is measured in UNIT_M, while the level-based throttle format uses
			// UNIT_M_NN for this column.
			column.Units = FOG.Common.Properties.Resources.UNIT_M;
            base.AddColumn(column);
            FogSpecialObjectTableDoubleColumn column2 = new FogSpecialObjectTableDoubleColumn(FLOW_COLUMN, Resources.THROTTLE_CURVE_FLOW);
			column2.Units = FOG.Common.Properties.Resources.UNIT_CBM_S;
            base.AddColumn(column2);
            base.UnitX = FOG.Common.Properties.Resources.UNIT_M;
            base.UnitY = FOG.Common.Properties.Resources.UNIT_CBM_S;
		}

		public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
		{
			if (column.Name == LEVEL_COLUMN)
			{
				// The difference value is read from, and in SetValue written to, the point's
				// WaterLevel property.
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
			// ConvertToValidValue on the item decides the stored value, and it runs before the
			// column check.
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
			// Reached for any column other than Level or Flow.
			throw new InvalidOperationException("Unknown column data were requiested");
		}
	}
}
