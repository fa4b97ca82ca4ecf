/*
 * Defines the grid layout of a basin's height-surface table and reads and writes its rows.
 * Relative height and surface are stored on each point. Absolute height is derived from the
 * owner's bottom level, and volume comes from a basin volume calculator and is read-only. Both
 * accessors check the item type first and then pick the field by column name.
 */
using System;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData.Basin;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
	internal class He7BasinSurfaceFormat : He7TabularDataItemFormat
	{
		/// <summary>
		/// These names are the keys GetValue and SetValue match on, so each must equal the name
		/// given to its column.
		/// </summary>
		private const string HEIGHT_RELATIVE_COLUMN = "Height Relative";
		private const string SURFACE_COLUMN = "Surface";
		private const string HEIGHT_ABSOLUTE_COLUMN = "Height Absolute";
		private const string VOLUME_COLUMN = "Height Volume";

		/// <summary>
		/// One calculator serves every volume cell this format returns.
		/// </summary>
		private He7BasinVolumeCalculator m_volumeCalculator;

		public He7BasinSurfaceFormat()
		{
			m_volumeCalculator = new He7BasinVolumeCalculator();

			FogSpecialObjectTableDoubleColumn heightRelative = new FogSpecialObjectTableDoubleColumn(HEIGHT_RELATIVE_COLUMN, Resources.BASIN_CURVE_HEIGHT)
			                                                   	{Units = FOG.Common.Properties.Resources.UNIT_M};
			AddColumn(heightRelative);

			FogSpecialObjectTableDoubleColumn surface = new FogSpecialObjectTableDoubleColumn(SURFACE_COLUMN, Resources.BASIN_CURVE_SURFACE)
			                                            	{Units = FOG.Common.Properties.Resources.UNIT_M2};
			AddColumn(surface);

			FogSpecialObjectTableDoubleColumn heightAbsolute = new FogSpecialObjectTableDoubleColumn(HEIGHT_ABSOLUTE_COLUMN, Resources.BASIN_CURVE_ABSOLUTE_HEIGHT)
			                                                   	{Units = FOG.Common.Properties.Resources.UNIT_M_NN};
			AddColumn(heightAbsolute);

			FogSpecialObjectTableDoubleColumn volumeColumn = new FogSpecialObjectTableDoubleColumn(VOLUME_COLUMN, Resources.BASIN_CURVE_VOLUME)
			                                                 	{Units = FOG.Common.Properties.Resources.UNIT_M3, IsReadOnly = true};
			AddColumn(volumeColumn);

			UnitX = FOG.Common.Properties.Resources.UNIT_M_NN;
			UnitY = FOG.Common.Properties.Resources.UNIT_M2;
		}

		public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
		{
			var tabName = AssignToNativeType(tabularItem);

			if (column.Name == HEIGHT_RELATIVE_COLUMN)
			{
				return ((IHe7BasinSurfaceTabularPoint)tabName.TableValues[index]).Height;
			}
			else if (column.Name == SURFACE_COLUMN)
			{
				return ((IHe7BasinSurfaceTabularPoint)tabName.TableValues[index]).Surface;
			}
			else if (column.Name == HEIGHT_ABSOLUTE_COLUMN)
			{
				// Example: a bottom level of 100.0 and a relative height of 2.5 show as 102.5.
				return tabularItem.ConvertToValidValue(((IHe7BasinSurfaceTabularPoint)tabName.TableValues[index]).Height + tabName.OwnerBottomLevel);
			}
			else if (column.Name == VOLUME_COLUMN)
			{
				// Volume is computed from the whole item and the row index on every read, and it
				// is never stored.
				double volume = m_volumeCalculator.CalculateVolume(tabName, index);
				return tabularItem.ConvertToValidValue(volume);
			}

			throw new InvalidOperationException("Unknown column data were requiested");
		}

		public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object objectValue)
		{
			// The value is converted and normalized before any column is matched, so a write to
			// the volume column still converts first and only then throws.
			double valueD = FogValuesConverter.ToDouble(objectValue, 0);
			valueD = tabularItem.ConvertToValidValue(valueD);

			IHe7BasinTabularDataItem tabName = AssignToNativeType(tabularItem);

			if (column.Name == HEIGHT_RELATIVE_COLUMN)
			{
				((IHe7BasinSurfaceTabularPoint)tabName.TableValues[index]).Height = valueD;
				return;
			}

			if (column.Name == SURFACE_COLUMN)
			{
				((IHe7BasinSurfaceTabularPoint)tabName.TableValues[index]).Surface = valueD;
				return;
			}

			if (column.Name == HEIGHT_ABSOLUTE_COLUMN)
			{
				((IHe7BasinSurfaceTabularPoint)tabName.TableValues[index]).Height = valueD - tabName.OwnerBottomLevel;
				return;
			}

			if (column.Name == VOLUME_COLUMN)
			{
				throw new InvalidOperationException("Invalid writing to calculated columns");
			}

			throw new InvalidOperationException("Unknown column data were requiested");
		}

		/// <summary>
		/// Assign to Native type - for optimal working speed  
		/// </summary>
		/// <param name="tabularItem">Tabular data item</param>
		/// <returns>IHe7BasinTabularDataItem</returns>
		private IHe7BasinTabularDataItem AssignToNativeType(IFogTableBasedSpecialItem tabularItem)
		{
			// GetValue and SetValue both pass through this check, so an item of another type fails
			// with ArgumentException before any row is read.
			if (!(tabularItem is IHe7BasinTabularDataItem))
			{
				throw new ArgumentException("Parameter must implement IHe7BasinTabularDataItem", "tabularItem");
			}

			return (IHe7BasinTabularDataItem)tabularItem;
		}
	}
}
