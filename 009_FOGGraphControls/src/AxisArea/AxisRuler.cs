/*
 * Draws the axis line along one edge of its area, with minor marks at half length, major marks
 * with their labels and, on a horizontal axis, the unit. Its breadth is the mark length plus the
 * largest label extent across the axis, and Axis uses that breadth to lay it out. On a vertical
 * axis, RightPositionedMarks puts the line at the right edge and makes marks and labels grow to
 * the left.
 */
using System.Drawing;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.AxisArea
{
    /// <summary>
    /// Линейка оси: линия, отметки и их подписи, единица измерения.
    /// </summary>
    public sealed class AxisRuler : GraphArea
    {
        /// <summary>
        /// The minor mark length is the mark length divided by this with integer division, so a
        /// mark length of 7 gives minor marks of 3.
        /// </summary>
        private const int MINOR_MARK_LENGTH_DIVIDER = 2;

        public AxisRuler(TypeAxis type)
        {
            Type = type;
            Unit = string.Empty;
            RightPositionedMarks = true;
        }

        public TypeAxis Type { get; private set; }

        public string Unit { get; set; }

        /// <summary>
        /// Для вертикальной оси: отметки и подписи слева от линии, сама линия у правого края области.
        /// </summary>
        public bool RightPositionedMarks { get; set; }

        public IAxisRulerAreaSetting Settings { get; set; }

        public IAxisMarkArray ArrayMarks { get; set; }

        public ISignedAxisMarkArray ArraySignedMarks { get; set; }

        private int MarkLength
        {
            // Without settings marks have length 0, and DrawMark then skips them.
            get { return Settings == null ? 0 : Settings.LineAreaBreadth.Value; }
        }

        /// <summary>
        /// Толщина линейки поперек оси.
        /// </summary>
        public int GetRequiredBreadth(ISimpleDrawer simpleDrawer)
        {
            if (Settings == null)
                return 0;
            int labels = 0;
            if (Settings.IsDrawValues.Value && ArraySignedMarks != null)
            {
                for (int i = 0; i < ArraySignedMarks.Count; i++)
                {
                    Size size = simpleDrawer.GetStringSize(ArraySignedMarks.Get(i).Label, Settings.Text);
                    // Labels on a vertical axis sit beside the line, so their width counts; those
                    // on a horizontal axis sit below it, so their height counts. With a mark
                    // length of 6 and labels 14 and 21 wide, a vertical ruler needs 27.
                    int extent = Type == TypeAxis.Vertical ? size.Width : size.Height;
                    if (extent > labels)
                        labels = extent;
                }
            }
            // The unit is drawn only on a horizontal axis, in the row of the labels, so only its
            // height can widen that row.
            if (Settings.IsDrawUnits.Value && !string.IsNullOrEmpty(Unit) && Type == TypeAxis.Horizontal)
                labels = System.Math.Max(labels, simpleDrawer.GetStringSize(Unit, Settings.Text).Height);
            return MarkLength + labels;
        }

        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            if (Settings == null)
                return;
            Rectangle area = AreaBoundary;
            bool vertical = Type == TypeAxis.Vertical;
            // Right is exclusive, so Right - 1 is the last column inside the area. Direction -1
            // then makes every mark and label extend leftwards from the line.
            int lineCoordinate = vertical ? (RightPositionedMarks ? area.Right - 1 : area.Left) : area.Top;
            int direction = vertical && RightPositionedMarks ? -1 : 1;

            if (vertical)
                simpleDrawer.DrawLine(new Point(lineCoordinate, area.Top), new Point(lineCoordinate, area.Bottom), Settings.Line);
            else
                simpleDrawer.DrawLine(new Point(area.Left, lineCoordinate), new Point(area.Right, lineCoordinate), Settings.Line);

            if (Settings.IsDrawMinorMarks.Value && ArrayMarks != null)
            {
                for (int i = 0; i < ArrayMarks.Count; i++)
                    DrawMark(simpleDrawer, ArrayMarks.Get(i), lineCoordinate, direction * MarkLength / MINOR_MARK_LENGTH_DIVIDER, vertical);
            }

            if (ArraySignedMarks == null)
                return;
            for (int i = 0; i < ArraySignedMarks.Count; i++)
            {
                ISignedMark mark = ArraySignedMarks.Get(i);
                if (Settings.IsDrawMajorMarks.Value)
                    DrawMark(simpleDrawer, mark.Mark, lineCoordinate, direction * MarkLength, vertical);
                if (!Settings.IsDrawValues.Value || string.IsNullOrEmpty(mark.Label))
                    continue;
                Size size = simpleDrawer.GetStringSize(mark.Label, Settings.Text);
                // Vertical labels are centred on their mark in height and touch the mark's end: to
                // the left they end there, to the right they start there. With the line at 99,
                // mark length 6 and a label 20 wide, x = 73. Horizontal labels are centred on the
                // mark, below its end.
                Point location = vertical
                    ? new Point(direction < 0 ? lineCoordinate - MarkLength - size.Width : lineCoordinate + MarkLength,
                        mark.Mark - size.Height / 2)
                    : new Point(mark.Mark - size.Width / 2, lineCoordinate + MarkLength);
                simpleDrawer.DrawHorizontalString(location, mark.Label, Settings.Text);
            }

            if (Settings.IsDrawUnits.Value && !string.IsNullOrEmpty(Unit) && !vertical)
            {
                Size unitSize = simpleDrawer.GetStringSize(Unit, Settings.Text);
                // The unit is aligned to the right edge, in the row of the labels.
                simpleDrawer.DrawHorizontalString(new Point(area.Right - unitSize.Width, lineCoordinate + MarkLength), Unit, Settings.Text);
            }
        }

        private void DrawMark(ISimpleDrawer simpleDrawer, int mark, int lineCoordinate, int length, bool vertical)
        {
            // A length of 0 draws nothing, as happens with no settings or with a minor mark from a
            // mark length of 1.
            if (length == 0)
                return;
            if (vertical)
                simpleDrawer.DrawLine(new Point(lineCoordinate, mark), new Point(lineCoordinate + length, mark), Settings.Line);
            else
                simpleDrawer.DrawLine(new Point(mark, lineCoordinate), new Point(mark, lineCoordinate + length), Settings.Line);
        }
    }
}
