/*
 * Draws text and frames inside profile table cells through an ISimpleDrawer. Text that is too wide
 * is cut and ended with the terminator string, then placed by the horizontal alignment with a
 * small gap from the cell edge. Frames draw their outline and optional edge lines, each step
 * guarded so that a failure skips only that step.
 */
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using System;
using System.Drawing;

namespace FOG.GraphControls.Drawers
{
    public class BaseProfileCellDrawer : IProfileCellDrawer
    {
        /// <summary>
        /// Gap between the cell edge and near- or far-aligned text, converted to drawer units
        /// before use.
        /// </summary>
        protected const int PRE_TEXT_GAP_IN_POINTS = 4;
        protected string StringBreakTerminator { get; set; }

        public BaseProfileCellDrawer(string stringTerminator)
        {
            StringBreakTerminator = stringTerminator;
            HorizontalAlignment = StringAlignment.Center;
        }

        public StringAlignment HorizontalAlignment { get; set; }

        public virtual void DrawCellText(ISimpleDrawer simpleDrawer, Rectangle rectangle, string text, IFOGTextSetting textSetting)
        {
            try
            {
                Size size = simpleDrawer.GetStringSize(text, textSetting);
                Size breakTerminatorSize = simpleDrawer.GetStringSize(StringBreakTerminator, textSetting);
                // This is the share of the text width that fits: a 60-unit cell and 120-unit text
                // give 0.5.
                double ratio = (float)rectangle.Width / size.Width;
                // Nothing is drawn for empty measured text or for text taller than the cell.
                if (size.Width == 0 || size.Height == 0 || size.Height > rectangle.Height)
                {
                    return;
                }

                if (size.Width > rectangle.Width)
                {
                    if (breakTerminatorSize.Width < rectangle.Width)
                    {
                        // Characters are cut in proportion to the width ratio, assuming roughly
                        // even glyph widths. For example, 20 characters at ratio 0.5 give 9, and a
                        // 3-character terminator leaves 6 kept characters, never fewer than 0.
                        int target = (int)(text.Length * ratio) - 1;
                        target = ((target - StringBreakTerminator.Length) < 0) ? 0 : (target - StringBreakTerminator.Length);
                        text = text.Substring(0, target) + StringBreakTerminator;
                    }
                    else
                    {
                        // If even the terminator does not fit, the cell stays blank.
                        text = string.Empty;
                    }
                    size = simpleDrawer.GetStringSize(text, textSetting);
                }


                int intGap = simpleDrawer.ConvertFromPointsToUnits(PRE_TEXT_GAP_IN_POINTS);

                Point stringPos;
                if (HorizontalAlignment == StringAlignment.Near)
                {
                    stringPos = new Point(rectangle.Left + intGap, rectangle.GetCenter().Y);
                }
                else if (HorizontalAlignment == StringAlignment.Far)
                {
                    stringPos = new Point(rectangle.Right - intGap, rectangle.GetCenter().Y);
                }
                else
                {
                    stringPos = rectangle.GetCenter();
                }

                // Vertically the text is centred on the cell's middle row. Horizontally the anchor
                // point and the binding use the same alignment.
                simpleDrawer.DrawString(new TextBinding(stringPos, StringAlignment.Center, HorizontalAlignment), text, textSetting);
            }
            catch (Exception)
            {
                // Any failure while measuring, cutting or drawing falls back to the terminator
                // alone at the cell centre.
                simpleDrawer.DrawString(rectangle.GetCenter(), StringBreakTerminator, textSetting);
            }
        }

        /// <summary>
        /// Draws the outline in the cell colour, then the left and right edges and the top and
        /// bottom edges in the border style when their flags are set. Each pair has its own try
        /// block, so a flag that cannot be read or a failed line skips only that pair, and any
        /// other failure is swallowed.
        /// </summary>
        public virtual void DrawCellFrame(ISimpleDrawer simpleDrawer, Rectangle rectangle, IFOGCellSetting settings)
        {
            try
            {
                simpleDrawer.DrawRectangle(rectangle, settings.Color);
                try
                {
                    if (settings.IsDrawVerticalLine.Value)
                    {
                        Point point1 = new Point(rectangle.X, rectangle.Y);
                        Point point2 = new Point(rectangle.X, rectangle.Y + rectangle.Height);
                        simpleDrawer.DrawLine(point1, point2, settings.Border);

                        point1 = new Point(rectangle.X + rectangle.Width, rectangle.Y);
                        point2 = new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
                        simpleDrawer.DrawLine(point1, point2, settings.Border);
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    if (settings.IsDrawHorizontalLine.Value)
                    {
                        Point point1 = new Point(rectangle.X, rectangle.Y);
                        Point point2 = new Point(rectangle.X + rectangle.Width, rectangle.Y);
                        simpleDrawer.DrawLine(point1, point2, settings.Border);



                        point1 = new Point(rectangle.X, rectangle.Y + rectangle.Height);
                        point2 = new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
                        simpleDrawer.DrawLine(point1, point2, settings.Border);
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
