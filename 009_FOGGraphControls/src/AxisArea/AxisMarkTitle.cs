/*
 * The title area of an axis: it reports its breadth as the height of its text and draws the text
 * centred on the point the label strategy gives, turned for a vertical axis.
 */
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.AxisArea
{
    /// <summary>
    /// Область заголовка оси.
    /// </summary>
    public sealed class AxisMarkTitle : GraphArea
    {
        public AxisMarkTitle(TypesForMarks type)
        {
            Type = type;
            Text = string.Empty;
        }

        public TypesForMarks Type { get; private set; }

        /// <summary>
        /// Текст заголовка.
        /// </summary>
        public string Text { get; set; }

        public IAxisAreaSetting Settings { get; set; }

        /// <summary>
        /// Высота строки заголовка (0, если заголовка нет).
        /// </summary>
        public int GetRequiredBreadth(ISimpleDrawer simpleDrawer)
        {
            // Without settings or text the title takes no room, so Axis gives the whole breadth to
            // the ruler.
            if (Settings == null || string.IsNullOrEmpty(Text))
                return 0;
            // Height is used for both kinds, because the vertical title is drawn turned and its
            // height then lies across the axis.
            return simpleDrawer.GetStringSize(Text, Settings.Text).Height;
        }

        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            if (Settings == null || string.IsNullOrEmpty(Text))
                return;
            var location = new CoordinatePrimitive.LabelStrategy().GetAxisTitleLocationPoint(this, simpleDrawer, Text);
            var size = simpleDrawer.GetStringSize(Text, Settings.Text);
            // The point is taken as the centre of the text: the corner is moved back by half the
            // size, with width and height swapped for the turned text.
            if (Type == TypesForMarks.VerticalAxisMark)
                simpleDrawer.DrawVerticalString(new System.Drawing.Point(location.X - size.Height / 2, location.Y + size.Width / 2), Text, Settings.Text);
            else
                simpleDrawer.DrawHorizontalString(new System.Drawing.Point(location.X - size.Width / 2, location.Y - size.Height / 2), Text, Settings.Text);
        }
    }
}
