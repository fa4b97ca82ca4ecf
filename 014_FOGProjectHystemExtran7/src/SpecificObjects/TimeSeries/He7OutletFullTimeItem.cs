/*
 * Outlet-level item whose table rows pair a time span with a water level. Both constructors turn
 * on sorting by first coordinate. The item serves as the values table's number formatter and
 * receives the table's Modified events. Its chart plots time in seconds against level.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

using FOG.Project.SpecificObjects.TabularData;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TimeSeries;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    internal sealed class He7OutletFullTimeItem : He7TableBasedSpecialItem
    {
        public He7OutletFullTimeItem(IFogRow row)
            : base(row)
        {
            SortItemsByFirstCoordinate = true;
        }

        public He7OutletFullTimeItem(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
            SortItemsByFirstCoordinate = true;
        }

        public override IEnumerable<IVisualizablePoints> VisualRepresentation
        {
            get
            {
                // X is the time span in seconds, so a row at 01:30:00 plots at 5400; Y is the
                // water level as stored.
                var result = CreateOrdinaryRepresentation<IHe7OutletFullTimePoint>(point => point.Time.TotalSeconds, point => point.WaterLevel);
                return new IVisualizablePoints[] { result };
            }
        }

        protected override ITableValues InstantiateAndConnectTableValues(IFogDoubleFormater formater)
        {
            // The item itself, not the formater argument, goes to the table as formatter, so row
            // values pass through its ConvertToValidValue.
            var valuesTable = new He7OutletFullTimeValues(this);
            valuesTable.Modified += OnTableModified;
            return valuesTable;
        }


        protected override void UpdateTableAssociatedParameters()
        {
            //No need, our format doesn't have any
        }

        public override double ConvertToValidValue(double value)
        {
            // Math.Round rounds midpoints to even by default: 3.14159 becomes 3.14 and 2.125
            // becomes 2.12.
            return Math.Round(value, 2);
        }
    }
}
