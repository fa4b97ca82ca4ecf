/*
 * Defines how a basin's height-surface table is shown and edited in a grid with four numeric
 * columns. Relative height and surface are stored on each point, absolute height is derived by
 * adding the owner's bottom level, and volume is computed by a trapezoid-sum calculator and cannot
 * be written. Edits are converted, passed through the item's validation and rounded to the
 * column's display precision before being stored.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData.Basin
{
    using FOG.Interfaces;
    using FOG.Project.GUI.DataGrid;
    using FOG.Project.HystemExtran7.Properties;
    using FOG.Project.SpecificObjects.TabularData;
    using System;

    internal class He7BasinSurfaceFormat : He7TabularDataItemFormat
    {
        /// <summary>
        /// GetValue and SetValue dispatch on column.Name against these strings, so each name must
        /// stay identical to the one given to its column.
        /// </summary>
        private const string HEIGHT_RELATIVE_COLUMN = "Height Relative";
        private const string SURFACE_COLUMN = "Surface";

        private const string HEIGHT_ABSOLUTE_COLUMN = "Height Absolute";
        private const string VOLUME_COLUMN = "Height Volume";
        private readonly He7BasinVolumeCalculator m_volumeCalculator;

        public He7BasinSurfaceFormat(IFogStructure structure) : base(structure)
        {
            m_volumeCalculator = new He7BasinVolumeCalculator();
            IFogSpecialObjectTableColumn heightColumn = new FogSpecialObjectTableDoubleColumn(HEIGHT_RELATIVE_COLUMN, Resources.BASIN_CURVE_HEIGHT)
            {
                Units = Common.Properties.Resources.UNIT_M,
                Format = CreateDoubleFormat(3)
            };
            AddColumn(heightColumn);
            IFogSpecialObjectTableColumn surfaceColumn = new FogSpecialObjectTableDoubleColumn(SURFACE_COLUMN, Resources.BASIN_CURVE_SURFACE) { Units = Common.Properties.Resources.UNIT_M2, Format = CreateDoubleFormat(2) };
            AddColumn(surfaceColumn);
            IFogSpecialObjectTableColumn heightAbsoluteColumn = new FogSpecialObjectTableDoubleColumn(HEIGHT_ABSOLUTE_COLUMN, Resources.BASIN_CURVE_ABSOLUTE_HEIGHT)
            {
                Units = Common.Properties.Resources.UNIT_M_NN,
                Format = CreateDoubleFormat(3)
            };
            AddColumn(heightAbsoluteColumn);
            // The column is also marked read-only, and SetValue throws if it is written anyway.
            IFogSpecialObjectTableColumn heightVolumeColumn = new FogSpecialObjectTableDoubleColumn(VOLUME_COLUMN, Resources.BASIN_CURVE_VOLUME)
            {
                Units = Common.Properties.Resources.UNIT_M3,
                IsReadOnly = true,
                Format = CreateDoubleFormat(3)
            };
            AddColumn(heightVolumeColumn);

            UnitX = Common.Properties.Resources.UNIT_M_NN;
            UnitY = Common.Properties.Resources.UNIT_M2;
        }




        /// <summary>
        /// Relative height and surface are returned exactly as stored; only the two derived columns
        /// go through ConvertToValidValue.
        /// </summary>
        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
        {
            IHe7BasinTabularDataItem basinCurve = AssignToNativeType(tabularItem);
            if (column.Name == HEIGHT_RELATIVE_COLUMN)
            {
                return ((IHe7BasinSurfaceTabularPoint)basinCurve.TableValues[index]).Height;
            }
            else if (column.Name == SURFACE_COLUMN)
            {
                return ((IHe7BasinSurfaceTabularPoint)basinCurve.TableValues[index]).Surface;
            }
            else if (column.Name == HEIGHT_ABSOLUTE_COLUMN)
            {
                // Example: Height 1.5 with OwnerBottomLevel 100.25 gives 101.75 before validation.
                double d = ((IHe7BasinSurfaceTabularPoint)basinCurve.TableValues[index]).Height + basinCurve.OwnerBottomLevel;
                return tabularItem.ConvertToValidValue(d);
            }
            else if (column.Name == VOLUME_COLUMN)
            {
                // Volume is recomputed from the first row up to this index on every call, so the
                // cost grows with the row number.
                double volume = m_volumeCalculator.CalculateVolume(basinCurve, index);
                return tabularItem.ConvertToValidValue(volume);
            }
            else
            {
                throw new System.InvalidOperationException("Unknown column data were requiested");
            }
        }

        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object objectValue)
        {
            double d = Common.FogValuesConverter.ToDouble(objectValue, 0);
            // Every column's input goes through the same validation before the column is known,
            // including the volume column that then throws.
            d = tabularItem.ConvertToValidValue(d);
            var basinCurve = AssignToNativeType(tabularItem);

            // Absolute height is stored as relative height: entering 101.2347 with a bottom level
            // of 100 stores Round(1.2347, 3) = 1.235.
            if (column.Name == HEIGHT_RELATIVE_COLUMN)
            {
                ((IHe7BasinSurfaceTabularPoint)basinCurve.TableValues[index]).Height = System.Math.Round(d, 3);
            }
            else if (column.Name == SURFACE_COLUMN)
            {
                ((IHe7BasinSurfaceTabularPoint)basinCurve.TableValues[index]).Surface = System.Math.Round(d, 2);
            }
            else if (column.Name == HEIGHT_ABSOLUTE_COLUMN)
            {
                ((IHe7BasinSurfaceTabularPoint)basinCurve.TableValues[index]).Height = System.Math.Round(d - basinCurve.OwnerBottomLevel, 3);
            }
            else if (column.Name == VOLUME_COLUMN)
            {
                throw new InvalidOperationException("Invalid writing to calculated columns");
            }
            else
            {
                throw new InvalidOperationException("Unknown column data were requested");
            }
        }

        /// <summary>
        /// Used by GetValue and SetValue; throws ArgumentException naming the parameter instead of
        /// failing later with an InvalidCastException.
        /// </summary>
        private IHe7BasinTabularDataItem AssignToNativeType(IFogTableBasedSpecialItem tabularItem)
        {
            if (tabularItem is IHe7BasinTabularDataItem == false)
            {
                throw new ArgumentException("Parameter must implement IHe7BasinTabularDataItem", "tabularItem");
            }
            return (IHe7BasinTabularDataItem)tabularItem;
        }


        /// <summary>
        /// Pasted column 0 goes to the relative Height and column 1 to Surface; absolute height and
        /// volume are not pasted because they are derived.
        /// </summary>
        protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
        {
            return (new ParseRulesForExternalPaste<IHe7BasinSurfaceTabularPoint>())
                .ConstructDoubleValue(0, (point, time) => { point.Height = time; }, true)
                .ConstructDoubleValue(1, (point, value) => { point.Surface = value; }, true);
        }
    }




    /// <summary>
    /// Sums trapezoids between consecutive rows: each step adds half the height rise times the sum
    /// of both surfaces. Heights are rounded to 3 decimals and surfaces to 2, matching what
    /// SetValue stores.
    /// </summary>
    internal class He7BasinVolumeCalculator
    {
        public double CalculateVolume(IHe7BasinTabularDataItem basinCurve, int index)
        {
            double volume = 0;
            // If the first row lies above height 0, summing starts at row 0 and measures it
            // against an implicit zero point; otherwise the first row is the base and contributes
            // no volume. Example: rows (0, 10), (1, 20), (2, 40) give 0 at index 0, 0.5*1*(20+10)
            // = 15 at index 1 and 15 + 0.5*1*(40+20) = 45 at index 2. With a first row (0.5, 10),
            // index 0 gives 0.5*0.5*(10+0) = 2.5.
            int startindex = (((IHe7BasinSurfaceTabularPoint)basinCurve.TableValues[0]).Height > 0) ? 0 : 1;
            for (int i = startindex; i <= index; i++)
            {
                IHe7BasinSurfaceTabularPoint point1 = (IHe7BasinSurfaceTabularPoint)basinCurve.TableValues[i],
                    point2 = (i <= 0) ? CreateDefaultZeroPoint() : (IHe7BasinSurfaceTabularPoint)basinCurve.TableValues[i - 1];
                // A row at or below the previous height adds nothing, so an unsorted table never
                // lowers the running volume.
                double dh = point1.Height > point2.Height ? point1.Height - point2.Height : 0;
                volume += 0.5 * System.Math.Round(dh, 3) * (System.Math.Round(point1.Surface, 2) + System.Math.Round(point2.Surface, 2));
            }
            return volume;
        }

        /// <summary>
        /// Builds a fresh point of height 0 and surface 0 that is never added to the table.
        /// </summary>
        private static He7BasinSurfaceTabularPoint CreateDefaultZeroPoint()
        {
            return new He7BasinSurfaceTabularPoint() { Height = 0.0d, Surface = 0.0d };
        }
    }
}
