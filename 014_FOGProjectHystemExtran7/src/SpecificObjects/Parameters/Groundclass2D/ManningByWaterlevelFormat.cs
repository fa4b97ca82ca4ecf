/*
 * Describes the two-column grid layout of a ground class roughness table and moves cell values
 * between the grid and each IHe7Groundclass2DTabularPoint. Columns are matched by name, so the
 * strings declared in the constructor must equal the ones repeated in GetValue and SetValue. Any
 * other column name throws InvalidOperationException. The X and Y units follow the same order as
 * the point's ESRI mapping: water level in metres first, roughness in kst second.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.TabularData;
using FOG.Project.GUI.DataGrid;
using FOG.Common;
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D
{
    internal sealed class ManningByWaterlevelFormat : FogTableBasedSpecialItemFormat
    {
        public ManningByWaterlevelFormat()
        {
            const string WATERLEVEL_COLUMN = "Waterlevel";
            const string MANNING_STRICKLER_COLUMN = "ManningStrickler";
            const string KstUnit = "kst";

            // Only the water level column sets IsReadOnly explicitly, and the roughness column
            // keeps the column's default.
            base.AddColumn(new FogSpecialObjectTableDoubleColumn(WATERLEVEL_COLUMN, Resources.WATER_LEVEL) { Units = Common.Properties.Resources.UNIT_M, IsReadOnly = false });
            base.AddColumn(new FogSpecialObjectTableDoubleColumn(MANNING_STRICKLER_COLUMN, Resources.Manning_STRICKLER_VALUE) { Units = KstUnit });
            base.UnitX = Common.Properties.Resources.UNIT_M;
            base.UnitY = KstUnit;
        }

        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
        {
            const string WATERLEVEL_COLUMN = "Waterlevel";
            const string MANNING_STRICKLER_COLUMN = "ManningStrickler";

            if (column.Name == WATERLEVEL_COLUMN)
            {
                // The row at index is cast to the ground class point type, so a row of another
                // type throws an InvalidCastException.
                return ((IHe7Groundclass2DTabularPoint) tabularItem.TableValues[index]).Waterlevel;
            }
            if (column.Name == MANNING_STRICKLER_COLUMN)
            {
                return ((IHe7Groundclass2DTabularPoint) tabularItem.TableValues[index]).ManningStricklerValue;
            }
            throw new System.InvalidOperationException("Unknown column data were requiested");
        }

        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object value)
        {
            const string WATERLEVEL_COLUMN = "Waterlevel";
            const string MANNING_STRICKLER_COLUMN = "ManningStrickler";

            // The value is converted before the column name is checked, so the conversion also
            // runs for a column that then throws.
            double v = FogValuesConverter.ToDouble(value, 0);

            if (column.Name == WATERLEVEL_COLUMN)
            {
                ((IHe7Groundclass2DTabularPoint)tabularItem.TableValues[index]).Waterlevel = v;
            }
            else  if (column.Name == MANNING_STRICKLER_COLUMN)
            {
                ((IHe7Groundclass2DTabularPoint)tabularItem.TableValues[index]).ManningStricklerValue = v;
            }
            else
            {
                throw new System.InvalidOperationException("Unknown column data were requiested");
            }
        }

        public override bool ContainsInterconnectedValues
        {
            get;
        }

        protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
        {
            // Pasted text is parsed by field position: field 0 fills the water level and field 1
            // fills the roughness value. Both setters also move the point's curve location.
            return new ParseRulesForExternalPaste<IHe7Groundclass2DTabularPoint>()
                .ConstructDoubleValue(0, (point, value) => point.Waterlevel = value, updatesEsriLocation: true)
                .ConstructDoubleValue(1, (point, value) => point.ManningStricklerValue = value, updatesEsriLocation: true);
        }
    }
}
