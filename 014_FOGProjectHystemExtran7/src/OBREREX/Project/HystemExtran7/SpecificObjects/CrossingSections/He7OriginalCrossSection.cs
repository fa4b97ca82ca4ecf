/*
 * A row-backed cross section marked as original rather than standardized, whose shape comes from
 * its table points. Openness is stored in the OPENED field, and Closed is only its inverse. Height
 * is recomputed from the spread of the table's Y values whenever table-bound parameters update.
 * Scaling to a visual size does nothing.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using System;
using System.Linq;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal class He7OriginalCrossSection : He7CrossSection, IHe7OriginalCrossSection
    {
        public He7OriginalCrossSection(IFogRow row)
            : base(row)
        {
            // Both constructors mark the section as not standardized.
            IsStandardazied = false;
        }

        public He7OriginalCrossSection(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
            IsStandardazied = false;
        }

        public bool Opened
        {
            get
            {
                // A null OPENED value reads as not opened, so Closed then reports true.
                return Row.GetNullableRowValue<bool>(He7StructureConstants.OriginalCrossSections.OPENED) ?? false;
            }
            set
            {
                SetRowValue(He7StructureConstants.OriginalCrossSections.OPENED, value, () => Opened);
            }
        }

        public override bool Closed
        {
            get
            {
                return Opened == false;
            }
            set
            {
                // There is no separate closed field; setting Closed writes the negated value into
                // OPENED.
                Opened = value == false;
            }
        }

        protected override void UpdateTableAssociatedParameters()
        {
            UpdateTotalHeight();
        }

        private void UpdateTotalHeight()
        {
            // Seeds are inverted so an empty table leaves max below min and Height becomes null; Y
            // values 2, 5, 3 give 5 - 2 = 3, and a single point gives 0.
            double maxValue = double.MinValue;
            double minValue = double.MaxValue;
            foreach (IFogCrossSectionTablePoint tableValue in TableValues)
            {
                maxValue = Math.Max(maxValue, tableValue.Y);
                minValue = Math.Min(minValue, tableValue.Y);
            }
            Height = maxValue < minValue ? (double?)null : maxValue - minValue;
        }

        /// <summary>
        /// Empty body: original sections keep their table geometry regardless of requested size.
        /// </summary>
        public override void ScaleToFitVisualSize(double width, double height)
        {
        }

        /// <summary>
        /// Spread of the table's Y values; null for an empty table.
        /// </summary>
        public override double? GetTotalHeight()
        {
            // Computed from the table on every call, unlike Height, which is stored only when
            // table parameters update.
            return TableValues.FindMaxY() - TableValues.FindMinY();
        }

        /// <summary>
        /// Spread of the table's X values; null for an empty table.
        /// </summary>
        public override double? GetTotalWidth()
        {
            return TableValues.FindMaxX() - TableValues.FindMinX();
        }
    }
}
