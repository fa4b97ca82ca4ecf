/*
 * Defines an absolute time series for HystemExtran7: a grid format with a time column and a value
 * column, the owning item, the row point and its value list. The format maps grid cells to point
 * fields by column name, rounds edited values, and builds paste rules. The item uses itself as the
 * value list's formatter, so values it converts are rounded to two decimals. Points store a
 * DateTime and a double, raise change notification only on real changes, and convert to ESRI
 * points in hours.
 */
using sp = FOG.Project.SpecificObjects.TimeSeries;
using td = FOG.Project.SpecificObjects.TabularData;
using sr = FOG.Project.Objects.Row;
using fc = FOG.Common.FogValuesConverter;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries.AbsoluteGeneral
{
    internal class He7AbsoluteGeneralFormat : td.FogTimeSeriesDataFormat
    {
        private const string TIME_COLUMN = "Time";
        private const string VALUE_COLUMN = "Value";

        public He7AbsoluteGeneralFormat()
            : base()
        {
            GUI.DataGrid.FogSpecialObjectTableTimeSpanColumn col;

            // CharacteristicText is reused as each column's caption at construction, so it ends up
            // holding the water-level text.
            CharacteristicText = Properties.Resources.OUTLET_CURVE_FULL_TIME;
            col = new GUI.DataGrid.FogSpecialObjectTableTimeSpanColumn(TIME_COLUMN, CharacteristicText);
            col.Units = Common.Properties.Resources.UNIT_DAY_TIME_SPAN;
            AddColumn(col);

            GUI.DataGrid.FogSpecialObjectTableDoubleColumn incrOrValueCol;
            CharacteristicText = Properties.Resources.OUTLET_CURVE_WATER_LEVEL;
            incrOrValueCol = new GUI.DataGrid.FogSpecialObjectTableDoubleColumn(VALUE_COLUMN, CharacteristicText);
            incrOrValueCol.Format = CreateDoubleFormat(3);
            AddColumn(incrOrValueCol);

            UnitX = string.Empty;
            UnitY = string.Empty;
            TimeConverter = new sp.FogAbsoluteTimeInfoConverter();
        }

        public override object GetValue(Interfaces.IFogTableBasedSpecialItem tabularItem, int index,
                                        Interfaces.IFogSpecialObjectTableColumn column)
        {
            // Cells are matched by column name, and the row is cast to IHe7AbsoluteGeneralPoint.
            // Any other column throws InvalidOperationException.
            if (column.Name == TIME_COLUMN)
            {
                return ((IHe7AbsoluteGeneralPoint)tabularItem.TableValues[index]).Time;
            }

            if (column.Name == VALUE_COLUMN)
            {
                return ((IHe7AbsoluteGeneralPoint)tabularItem.TableValues[index]).Value;
            }

            throw new System.InvalidOperationException("Unknown column data were requiested");
        }

        public override void SetValue(Interfaces.IFogTableBasedSpecialItem tabularItem, int index,
                                      Interfaces.IFogSpecialObjectTableColumn column, object value)
        {
            if (column.Name == TIME_COLUMN)
            {
                // This is an unboxing cast: a non-DateTime value throws InvalidCastException, and
                // null throws NullReferenceException.
                System.DateTime time = (System.DateTime)value;
                ((IHe7AbsoluteGeneralPoint)tabularItem.TableValues[index]).Time = time;
                return;
            }

            if (column.Name == VALUE_COLUMN)
            {
                double val = fc.ToDouble(value, 0);
				// The item must also be an IFogDoubleFormater, or the cast throws. With
				// He7AbsoluteGeneralItem, 1.23456 is first rounded to 1.23, so the outer
				// three-decimal round changes nothing.
				val = System.Math.Round(((Interfaces.IFogDoubleFormater)tabularItem).ConvertToValidValue(val), 3);
	            ((IHe7AbsoluteGeneralPoint)tabularItem.TableValues[index]).Value = val;
                return;
            }

            throw new System.InvalidOperationException("Unknown column data were requiested");
        }

        protected override Interfaces.IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
        {
            // The time is composed from source positions 0 and 1 and the value from position 2 of
            // each pasted row.
            return
                new td.ParseRulesForExternalPaste<IHe7AbsoluteGeneralPoint>().
                ConstructDateTimeValue(new[] {0, 1}, (point, time) => point.Time = time, false).
                ConstructDoubleValue(2, (point, value) => point.Value = value, true);
        }
    }

    internal class He7AbsoluteGeneralItem : He7VirtualTableBasedSpecialItem
    {
        public He7AbsoluteGeneralItem()
        {
            // Set in both constructors so the sort applies however the item is created.
            SortItemsByFirstCoordinate = true;
        }

        public override System.Collections.Generic.IEnumerable<Interfaces.IVisualizablePoints> VisualRepresentation
        {
            get
            {
                // Integer division yields whole seconds since DateTime.MinValue, so any fraction
                // of a second is dropped from the plotted position.
                var repr = CreateOrdinaryRepresentation<IHe7AbsoluteGeneralPoint>(
                    point => (point.Time.Ticks/System.TimeSpan.TicksPerSecond), point => point.Value);
                return new Interfaces.IVisualizablePoints[] {repr};
            }
        }

        protected override Interfaces.ITableValues InstantiateAndConnectTableValues(Interfaces.IFogDoubleFormater formater)
        {
            // The item itself is passed as the formatter, so its two-decimal rounding applies.
            // Modified is routed to OnTableModified so that edits reach the item.
            var toRet = new He7AbsoluteGeneralValues(this);
            toRet.Modified += OnTableModified;
            return toRet;
        }

        protected override void UpdateTableAssociatedParameters()
        {
        }
        public override double ConvertToValidValue(double value)
        {
            // For example, 5.678 becomes 5.68.
            return System.Math.Round(value, 2);
        }
    }

    internal sealed partial class He7AbsoluteGeneralPoint
    {
        private System.DateTime m_time;
        private double m_value;

        public System.DateTime Time
        {
            get
            {
                return m_time;
            }
            set
            {
                // Returns early on an equal value, so OnChanged fires only when the field really
                // changes.
                if (m_time == value)
                {
                    return;
                }

                m_time = value;
                OnChanged();
            }
        }
        public double Value
        {
            get
            {
                return m_value;
            }
            set
            {
                if (m_value == value)
                {
                    return;
                }

                m_value = value;
                OnChanged();
            }
        }

    }

    internal sealed partial class He7AbsoluteGeneralPoint : td.FogSpecialTablePoint, IHe7AbsoluteGeneralPoint
    {
        public override Interfaces.IFogSpecialTablePoint Clone()
        {
            return new He7AbsoluteGeneralPoint { Time = Time, Value = Value };
        }

        public override Interfaces.IFogSpecialTablePoint CloneAndFormat(Interfaces.IFogDoubleFormater formatter)
        {
            // Only Value is formatted; Time is copied unchanged.
            return new He7AbsoluteGeneralPoint { Time = Time, Value = formatter.ConvertToValidValue(Value) };
        }

        public override ESRI.ArcGIS.esriSystem.WKSPointZ ToEsriPoint()
        {
            // X is the time in fractional hours, so minutes and seconds are kept; for example
            // 01:30 becomes X = 1.5.
            return new ESRI.ArcGIS.esriSystem.WKSPointZ { X = (double)Time.Ticks / System.TimeSpan.TicksPerHour, Y = Value, Z = 0 };
        }

        public override void FromEsriPoint(ESRI.ArcGIS.esriSystem.WKSPointZ point, Interfaces.IFogDoubleFormater formatter)
        {
            // Restores the time from fractional hours, so a round trip preserves sub-hour times.
            Time = new System.DateTime((long)System.Math.Round(point.X * System.TimeSpan.TicksPerHour));
            Value = formatter.ConvertToValidValue(point.Y);
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is IHe7AbsoluteGeneralPoint))
            {
                return false;
            }

            var pt = (IHe7AbsoluteGeneralPoint)obj;
            // Exact comparison of value and time. Equal points also give equal XOR hashes.
            return (pt.Value == Value) && (pt.Time == Time);
        }
        public override int GetHashCode()
        {
            return Time.GetHashCode() ^ Value.GetHashCode();
        }
    }

    internal class He7AbsoluteGeneralValues : td.FogSpecialTableValues<IHe7AbsoluteGeneralPoint>
    {
        public He7AbsoluteGeneralValues(Interfaces.IFogDoubleFormater formater) : base(formater)
        {
            // Gives the base value list a concrete point instance of the absolute-series type.
            TablePointPrototype = new He7AbsoluteGeneralPoint();
        }
    }
}
