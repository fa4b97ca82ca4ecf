/*
 * Defines how the table of a 2D segment-class boundary time series is shown and edited. The table
 * has two columns: a time span, and a value whose caption and unit depend on whether the series is
 * an inflow or a water level. GetValue and SetValue route each cell by column name to the Time or
 * Value of the IHe7SegmentClassTabularPoint at the given row index. The paste rules map pasted
 * columns 0 and 1 onto the same two fields.
 */
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.TabularData;
using FOG.Project.SpecificObjects.TimeSeries;
using System;
using Fog = FOG.Common.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Segmentclass2D
{
   internal class He7SegmentClassTimeSeriesFormat : FogTimeSeriesDataFormat
   {
      #region Costants
      private const string TIME_COLUMN = "Time";
      private const string VALUE_COLUMN = "Value";
      #endregion

      #region Constructors
      /// <summary>
      /// Only the two time-series kinds are accepted; any other boundary condition type throws
      /// ArgumentException before any column is added.
      /// </summary>
      public He7SegmentClassTimeSeriesFormat(EHe7BoundaryConditionType boundaryConditionType)
      {
         if ((boundaryConditionType != EHe7BoundaryConditionType.InflowTimeSeries) &&
             (boundaryConditionType != EHe7BoundaryConditionType.WaterlevelTimeSeries))
         {
            throw new ArgumentException("boundaryConditionType must be either InflowTimeSeries or WaterlevelTimeSeries");
         }

         // Inflow takes UNIT_CBM_S and water level takes UNIT_M; the same test picks the value
         // column caption below.
         string unitY = (boundaryConditionType == EHe7BoundaryConditionType.InflowTimeSeries) ?
            Fog::Resources.UNIT_CBM_S : 
            Fog::Resources.UNIT_M;
         
         string valueName = (boundaryConditionType == EHe7BoundaryConditionType.InflowTimeSeries) ?
            Resources.INFLOW : 
            Resources.WATERLEVEL;
         
         #region Table columns
         AddColumn(new FogSpecialObjectTableTimeSpanColumn(
            TIME_COLUMN, 
            Resources.OUTLET_CURVE_FULL_TIME) { Units = Fog::Resources.UNIT_DAY_TIME_SPAN });
         
         // The paste rules read time at index 0 and value at index 1, which matches the order in
         // which these two columns are added.
         AddColumn(new FogSpecialObjectTableDoubleColumn(VALUE_COLUMN, valueName)
         {
            Units = unitY,
            Format = CreateDoubleFormat(3)
         });
         #endregion

         #region Set generic properties
         // The Y unit repeats the value column's unit, while X has no unit string; times are
         // handled through TimeConverter instead.
         UnitX = String.Empty;
         UnitY = unitY;
         TimeConverter = new FogRelativeTimeInfoConverter();
         #endregion
      }
      #endregion

      #region Public methods
      public override object GetValue(
         IFogTableBasedSpecialItem tabularItem, 
         Int32 index, 
         IFogSpecialObjectTableColumn column)
      {
         // Columns are matched by name, and the row's point is cast to
         // IHe7SegmentClassTabularPoint. A table holding another point type throws
         // InvalidCastException.
         if (column.Name == TIME_COLUMN)
         {
            return ((IHe7SegmentClassTabularPoint)tabularItem.TableValues[index]).Time;
         }
         
         if (column.Name == VALUE_COLUMN)
         {
            return ((IHe7SegmentClassTabularPoint)tabularItem.TableValues[index]).Value;
         }
          
         throw new InvalidOperationException("Unknown column data were requested");
      }

      //--------------------------------------------------------------------------------

      public override void SetValue(
         IFogTableBasedSpecialItem tabularItem, 
         Int32 index, 
         IFogSpecialObjectTableColumn column, 
         Object value)
      {
         if (column.Name == TIME_COLUMN)
         {
            // Text that TimeSpan.Parse rejects throws FormatException before the point is touched,
            // so the old time stays in place.
            var tspan = TimeSpan.Parse(Convert.ToString(value));
            ((IHe7SegmentClassTabularPoint)tabularItem.TableValues[index]).Time = tspan;
            return;
         }
         
         if (column.Name == VALUE_COLUMN)
         {
            // The value goes through the item's formatter, which requires tabularItem to implement
            // IFogDoubleFormater. It is then rounded to three decimals, matching
            // CreateDoubleFormat(3); for example, 1.23456 is stored as 1.235.
            var dVal = FogValuesConverter.ToDouble(value, 0d);
            dVal = ((IFogDoubleFormater)tabularItem).ConvertToValidValue(dVal);
            ((IHe7SegmentClassTabularPoint)tabularItem.TableValues[index]).Value = Math.Round(dVal, 3);
            return;
         }
         
         throw new InvalidOperationException("Unknown column data were requested");
      }
      #endregion

      #region Protected methods
      /// <summary>
      /// Pasted text is parsed by position: index 0 fills Time and index 1 fills Value, through the
      /// same property setters the grid uses.
      /// </summary>
      protected override IParseRulesForExternalPaste CreateParseRulesForExternalPaste()
      {
         return new ParseRulesForExternalPaste<IHe7SegmentClassTabularPoint>()
            .ConstructTimespanValue(
               0, 
               (point, time) => point.Time = time,
               false)
            .ConstructDoubleValue(
               1,
               (point, value) => point.Value = value,
               true);
      }
      #endregion
   }
}
