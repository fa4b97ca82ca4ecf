/*
 * Draws the row headers to the left of the table body. It stacks the same visible rows at the same
 * measured heights as the body, so each header sits beside its row. A header is the row caption,
 * shortened to the area's maximum length, followed by the unit in brackets. The required width is
 * the widest header in the content text style plus fixed padding. The area's terminator, length
 * limit and no-unit text are read live from the legend area on every call.
 */
using System.Collections.Generic;
using System.Drawing;
using FOG.Interfaces;

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// Draws the header of each table row (caption and unit) left of the table body.
    /// </summary>
    public class BaseProfileTableLegendAreaDrawer : BaseProfileTableAreaDrawer, IProfileTableLegendAreaDrawer
    {
        private IProfileTableLegendArea m_legendArea;

        /// <summary>
        /// The legend area is stored before InitializeTableArea, so it is already set by the time
        /// the table area is bound.
        /// </summary>
        public void Initialize(IProfileTableLegendArea parentArea)
        {
            m_legendArea = parentArea;
            InitializeTableArea(parentArea);
        }

        protected string NotEnoughSpaceTerminator
        {
            get { return m_legendArea.NotEnoughSpaceTerminator; }
        }

        protected int MaxTextLength
        {
            get { return m_legendArea.MaxTextLength; }
        }

        public virtual int GetRequiredWidth(ISimpleDrawer simpleDrawer)
        {
            if (!CanDrawArea())
                return 0;
            int width = 0;
            foreach (KeyValuePair<IProfileTableRow, ProfileTableRowsDrawingSettings> pair in GetVisibleRows())
            {
                string header = GetHeaderText(pair.Key);
                width = System.Math.Max(width, simpleDrawer.GetStringSize(header, pair.Value.TextSettingsForContent).Width);
            }
            // The widest header plus 8 points of padding, converted to device units.
            return width + simpleDrawer.ConvertFromPointsToUnits(8);
        }

        public override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            if (!CanDrawArea())
                return;
            int top = AreaBoundary.Top;
            foreach (KeyValuePair<IProfileTableRow, ProfileTableRowsDrawingSettings> pair in GetVisibleRows())
            {
                int height = GetRowHeight(simpleDrawer, pair.Key, pair.Value);
                DrawRowHeader(simpleDrawer, pair.Key,
                    new RowHeaderDrawingContext { RowTop = top, RowHeight = height, Settings = pair.Value });
                top += height;
            }
        }

        protected virtual void DrawRowHeader(ISimpleDrawer simpleDrawer, IProfileTableRow row, RowHeaderDrawingContext currentRowContext)
        {
            // Each header spans the full width of the legend area at its row's top and height.
            Rectangle rectangle = new Rectangle(AreaBoundary.X, currentRowContext.RowTop, AreaBoundary.Width,
                currentRowContext.RowHeight);
            DrawCellFrame(simpleDrawer, rectangle, currentRowContext.Settings.CellSetting);
            DrawCellContent(simpleDrawer, rectangle, GetHeaderText(row), currentRowContext.Settings);
        }

        /// <summary>
        /// The caption, cut to the longest allowed text, and the unit in brackets.
        /// </summary>
        private string GetHeaderText(IProfileTableRow row)
        {
            string caption = row.Caption ?? string.Empty;
            // Long captions are cut so that the text with the terminator is exactly MaxTextLength
            // long. For example, a limit of 10 with "..." turns a 14-character caption into its
            // first 7 characters plus "...". MaxTextLength must be at least the terminator's
            // length.
            if (caption.Length > MaxTextLength)
                caption = caption.Substring(0, MaxTextLength - NotEnoughSpaceTerminator.Length) + NotEnoughSpaceTerminator;
            // The unit is appended in brackets with no space before it, for example "Slope(%)". An
            // empty unit, or one equal to the area's no-unit text, adds nothing.
            if (!string.IsNullOrEmpty(row.Unit) && row.Unit != NoUnitText)
                caption += string.Format("({0})", row.Unit);
            return caption;
        }

        private string NoUnitText
        {
            get { return m_legendArea.NoUnit; }
        }
    }
}
