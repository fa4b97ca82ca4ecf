using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
    /// <summary>
    /// FOG item for "He7ThrottleFlowDataset" dataset with flow data for throttle.
    /// </summary>
    /// <seealso cref="He7TableBasedSpecialItem"/>
    internal sealed class He7ThrottleFlowItem : He7TableBasedSpecialItem
    {
        /// <summary>
        /// Constructs fog item for "He7ThrottleFlowDataset" dataset.
        /// </summary>
        public He7ThrottleFlowItem(IFogRow row)
            : base(row)
        {
            // Points are kept ordered by water level, the first coordinate, so the curve runs left
            // to right.
            SortItemsByFirstCoordinate = true;
        }

        /// <summary>
        /// Constructs fog item for "He7ThrottleFlowDataset" dataset.
        /// </summary>
        public He7ThrottleFlowItem(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
            // Same ordering as the row-based constructor, so items read from ESRI rows and from
            // FOG rows behave alike.
            SortItemsByFirstCoordinate = true;
        }

        /// <summary>
        /// Gets the visual representation of this throttle data.
        /// </summary>
        /// <value>
        /// The visual representation.
        /// </value>
        public override IEnumerable<IVisualizablePoints> VisualRepresentation
        {
            get
            {
                // A single series of water level (x) against flow capacity (y).
                var ordianry = CreateOrdinaryRepresentation<IHe7ThrottleFlowTabularPoint>(
                    point => point.WaterLevel, point => point.FlowCapacity);

                return new[] { ordianry };
            }
        }

        protected override ITableValues InstantiateAndConnectTableValues(IFogDoubleFormater formater)
        {
            // The item passes itself as the formatter, so loaded points are rounded by
            // ConvertToValidValue.
            var values = new He7ThrottleFlowTabularValues(this);
            // Edits to the table reach the item through this handler.
            values.Modified += OnTableModified;
            return values;
        }

        /// <summary>
        /// Throttle items keep no parameters derived from the table.
        /// </summary>
        protected override void UpdateTableAssociatedParameters() { }

        /// <summary>
        /// Converts the specified value to valid value in terms of precision of this item's value type.
        /// </summary>
        public override double ConvertToValidValue(double value)
        {
            // Three decimals on every value, for example 1.23456 becomes 1.235.
            return System.Math.Round(value, 3);
        }
    }
}
