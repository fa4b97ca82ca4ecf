/*
 * Maps a pump's on/off table to grid columns: each row holds a pump output in m³/s and a minimum
 * and a maximum level in m NN. Reads return the stored values directly, while writes convert the
 * input, pass it through the item's validation and round output to 3 decimals and levels to 2,
 * matching each column's display format. Pasted data fills output, minimum level and maximum level
 * in that order.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData.PumpOnOff
{
    using FOG.Interfaces;
    using FOG.Project.GUI.DataGrid;
    using FOG.Project.HystemExtran7.Properties;
    using FOG.Project.SpecificObjects.TabularData;

    internal class He7PumpOutputOnOffFormat : He7TabularDataItemFormat
    {
        /// <summary>
        /// GetValue and SetValue dispatch on column.Name against these strings, so each name must
        /// stay identical to the one given to its column.
        /// </summary>
        private const string MAX_LEVEL_COLUMN = "Max level";
        private const string MIN_LEVEL_COLUMN = "Min level";
        private const string PUMP_OUTPUT_COLUMN = "Pump output";


        #region Ctor
        /// <summary>
        /// Columns are added as output, min level, max level, the same order in which
        /// CreateParseRulesForExternalPaste assigns pasted columns 0, 1 and 2.
        /// </summary>
        public He7PumpOutputOnOffFormat(IFogStructure structure) : base(structure)
        {
            IFogSpecialObjectTableColumn outputColumn = new FogSpecialObjectTableDoubleColumn(PUMP_OUTPUT_COLUMN, Resources.PUMP_CURVE_OUTPUT) { Units = Common.Properties.Resources.UNIT_CBM_S, Format = CreateDoubleFormat(3) };
            AddColumn(outputColumn);
            IFogSpecialObjectTableColumn minLevelColumn = new FogSpecialObjectTableDoubleColumn(MIN_LEVEL_COLUMN, Resources.PUMP_CURVE_MIN_LEVEL) { Units = Common.Properties.Resources.UNIT_M_NN, Format = CreateDoubleFormat(2) };
            AddColumn(minLevelColumn);
            IFogSpecialObjectTableColumn maxLevelColumn = new FogSpecialObjectTableDoubleColumn(MAX_LEVEL_COLUMN, Resources.PUMP_CURVE_MAX_LEVEL) { Units = Common.Properties.Resources.UNIT_M_NN, Format = CreateDoubleFormat(2) };
            AddColumn(maxLevelColumn);

            UnitX = Common.Properties.Resources.UNIT_M_NN;
            UnitY = Common.Properties.Resources.UNIT_CBM_S;
        }
        #endregion Ctor


        /// <summary>
        /// There is no type check here: an item whose rows are not IHe7PumpOutputOnOffTabularPoint
        /// fails at the cast with an InvalidCastException.
        /// </summary>
        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column)
        {
            if (column.Name == PUMP_OUTPUT_COLUMN)
            {
                return ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).Output;
            }
            else if (column.Name == MAX_LEVEL_COLUMN)
            {
                return ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MaxLevel;
            }
            else if (column.Name == MIN_LEVEL_COLUMN)
            {
                return ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MinLevel;
            }
            else
            {
                throw new System.InvalidOperationException("Unknown column data were requiested");
            }
        }

        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index, IFogSpecialObjectTableColumn column, object objectValue)
        {
            // Validation runs before the column is matched, so an unknown column still converts
            // its input before throwing.
            double d = Common.FogValuesConverter.ToDouble(objectValue, 0);
            d = tabularItem.ConvertToValidValue(d);

            // Example: 0.12345 entered as output is stored as 0.123, and 102.456 entered as a
            // level becomes 102.46.
            if (column.Name == PUMP_OUTPUT_COLUMN)
            {
                ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).Output = System.Math.Round(d, 3);
            }
            else if (column.Name == MAX_LEVEL_COLUMN)
            {
                ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MaxLevel = System.Math.Round(d, 2);
            }
            else if (column.Name == MIN_LEVEL_COLUMN)
            {
                ((IHe7PumpOutputOnOffTabularPoint)tabularItem.TableValues[index]).MinLevel = System.Math.Round(d, 2);
            }
            else
            {
                throw new System.InvalidOperationException("Unknown column data were requiested");
            }
        }

        /// <summary>
        /// Pasted column 0 sets Output despite the lambda parameter being named time; columns 1 and
        /// 2 set MinLevel and MaxLevel.
        /// </summary>
        protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
        {
            return (new ParseRulesForExternalPaste<IHe7PumpOutputOnOffTabularPoint>())
                .ConstructDoubleValue(0, (point, time) => { point.Output = time; }, true)
                .ConstructDoubleValue(1, (point, value) => { point.MinLevel = value; }, true)
                .ConstructDoubleValue(2, (point, value) => { point.MaxLevel = value; }, true);
        }
    }
}
