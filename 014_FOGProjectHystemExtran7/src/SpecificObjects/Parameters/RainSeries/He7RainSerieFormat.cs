/*
 * Defines the grid columns of a rain series table (a read-only date and time column and an
 * editable rain column in mm) and converts between grid cells and the points of a serie. A missing
 * rain value is shown as "A", and entering "A" clears it. Unknown column names throw
 * InvalidOperationException in both directions.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.SpecificObjects.TabularData;
using FOG.Project.SpecificObjects.TimeSeries;
using System;
using static FOG.Project.HystemExtran7.Properties.Resources;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries
{
    internal sealed class He7RainSerieFormat : FogTimeSeriesDataFormat
    {
        private const string TIME_COLUMN = "Time";
        private const string RAIN_COLUMN = "Rain";

        /// <summary>
        /// Typed text equal to this, after trimming, stores a null rain value. GetValue returns
        /// this for a null rain value.
        /// </summary>
        private const string NULL_VALUE_REPRESENTATION = "A";

        public He7RainSerieFormat()
        {
            // The custom format shows minutes but not seconds, and the read-only flag keeps the
            // time column from being edited.
            FogSpecialObjectTableDateTimeColumn timeColumn =
                new FogSpecialObjectTableDateTimeColumn(TIME_COLUMN, OUTLET_CURVE_FULL_TIME)
                {
                    Units = FOG.Common.Properties.Resources.UNIT_DAY_TIME_SPAN, IsReadOnly = true, CustomFormat = "dd.MM.yyyy HH:mm"
                };
            AddColumn(timeColumn);

            FogSpecialObjectTableDoubleColumn rainColumn = new FogSpecialObjectTableDoubleColumn(RAIN_COLUMN, RAIN_CURVE_RAIN)
            {
                Units = FOG.Common.Properties.Resources.UNIT_MM
            };
            AddColumn(rainColumn);

            UnitX = string.Empty;
            UnitY = FOG.Common.Properties.Resources.UNIT_MM;

            TimeConverter = new FogAbsoluteTimeInfoConverter();
        }

        public override object GetValue(IFogTableBasedSpecialItem tabularItem, int index,
                                         IFogSpecialObjectTableColumn column)
        {
            if (column.Name == TIME_COLUMN)
                return ((IHe7RainSerieTabularPoint)tabularItem.TableValues[index]).Time;
            if (column.Name == RAIN_COLUMN)
            {
                double? value = ((IHe7RainSerieTabularPoint)(tabularItem.TableValues[index])).Rain;
                if (value != null)
                    return value.Value;
                return NULL_VALUE_REPRESENTATION;
            }

            throw new InvalidOperationException("Unknown column data were requested");
        }

        public override void SetValue(IFogTableBasedSpecialItem tabularItem, int index,
                                         IFogSpecialObjectTableColumn column, object value)
        {
            if (column.Name == TIME_COLUMN)
                ((IHe7RainSerieTabularPoint)(tabularItem.TableValues[index])).Time = (DateTime)value;
            else if (column.Name == RAIN_COLUMN)
            {
                // A null value throws here, because ToString is called before any check.
                string strVal = value.ToString();
                double? dVal = null;
                double doubleValue;
                // double.TryParse uses the current culture. On success the value is rounded by the
                // item; for example, "2.34567" is stored as 2.3457.
                if (double.TryParse(strVal, out doubleValue))
                {
                    double rainValue = FogValuesConverter.ToDouble(value, 0d);
                    rainValue = ((IFogDoubleFormater)tabularItem).ConvertToValidValue(rainValue);
                    dVal = rainValue;
                }
                else if (strVal.Trim() != NULL_VALUE_REPRESENTATION)
                {
                    throw new InvalidOperationException(
                        INVALID_RAIN_SERIES_VALUE);
                }

                ((IHe7RainSerieTabularPoint)(tabularItem.TableValues[index])).Rain = dVal;
            }
            else
                throw new InvalidOperationException("Unknown column data were requested");
        }

        /// <summary>
        /// Pasted numbers in column index 0 and in column index 2 are both written to Rain.
        /// </summary>
        protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
        {
            return new ParseRulesForExternalPaste<IHe7RainSerieTabularPoint>()
                .ConstructDoubleValue(0, (point, value) => point.Rain = value, true)
                .ConstructDoubleValue(2, (point, value) => point.Rain = value, true);
        }
    }
}
