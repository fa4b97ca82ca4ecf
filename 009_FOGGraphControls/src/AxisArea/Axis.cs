/*
 * An axis area made of two child areas, a ruler and a title, placed next to each other across the
 * axis direction. Settings given to the axis are passed down: the whole setting to the title and
 * its AxisRuler part to the ruler, while the mark arrays are kept by the ruler alone.
 * GetRequiredWidth adds up the breadths the two children report, and ResizeSubArea gives the title
 * its breadth and the ruler what is left. A setting marked invisible makes the width 0 and blocks
 * drawing.
 */
using System.Drawing;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.AxisArea
{
    /// <summary>
    /// Ось графика: линейка с отметками и заголовок.
    /// </summary>
    public sealed class Axis : GraphArea, IAxisArea
    {
        private IAxisAreaSetting m_settings;

        public Axis(TypeAxis type)
        {
            Type = type;
            RightPositionedMarks = true;
            // The ruler's own constructor sets RightPositionedMarks to true, so by default a
            // vertical axis puts its line on the right.
            Ruler = new AxisRuler(type);
            Title = new AxisMarkTitle(type == TypeAxis.Vertical ? TypesForMarks.VerticalAxisMark : TypesForMarks.HorizontalAxisMark);
            AddGraphArea(Ruler);
            AddGraphArea(Title);
        }

        public TypeAxis Type { get; private set; }

        public AxisRuler Ruler { get; private set; }

        public AxisMarkTitle Title { get; private set; }

        /// <summary>
        /// Для вертикальной оси: ось стоит справа от своих подписей.
        /// </summary>
        public bool RightPositionedMarks
        {
            // Reads true while there is no ruler, the same as the ruler's own default.
            get { return Ruler == null || Ruler.RightPositionedMarks; }
            set { if (Ruler != null) Ruler.RightPositionedMarks = value; }
        }

        /// <summary>
        /// Единица измерения оси.
        /// </summary>
        public string Unit
        {
            get { return Ruler.Unit; }
            set { Ruler.Unit = value; }
        }

        public IAxisAreaSetting Settings
        {
            get { return m_settings; }
            set
            {
                m_settings = value;
                Title.Settings = value;
                // The ruler gets only its own part of the setting, or null when the setting is
                // cleared. IsNeedResize is set because both children measure their breadth with
                // these settings.
                Ruler.Settings = value == null ? null : value.AxisRuler;
                IsNeedResize = true;
            }
        }

        public IAxisMarkArray ArrayMarks
        {
            get { return Ruler.ArrayMarks; }
            set { Ruler.ArrayMarks = value; IsNeedRedraw = true; }
        }

        public ISignedAxisMarkArray ArraySignedMarks
        {
            get { return Ruler.ArraySignedMarks; }
            set { Ruler.ArraySignedMarks = value; IsNeedRedraw = true; }
        }

        private bool IsVisible
        {
            get { return m_settings == null || m_settings.IsVisible.Value; }
        }

        /// <summary>
        /// Толщина оси поперек ее направления (ширина вертикальной, высота горизонтальной).
        /// </summary>
        public int GetRequiredWidth(ISimpleDrawer simpleDrawer)
        {
            if (!IsVisible)
                return 0;
            // For example, a ruler 12 deep and a title 14 high need 26.
            return Ruler.GetRequiredBreadth(simpleDrawer) + Title.GetRequiredBreadth(simpleDrawer);
        }

        protected override void ResizeSubArea(ISimpleDrawer simpleDrawer)
        {
            Rectangle area = AreaBoundary;
            int titleBreadth = Title.GetRequiredBreadth(simpleDrawer);
            if (Type == TypeAxis.Vertical)
            {
                // Clamped at zero when the area is narrower than the title. With Left 0, Width 50
                // and a title 14 wide, marks on the right put the title at 0..14 and the ruler at
                // 14..50; otherwise the ruler takes 0..36 and the title 36..50.
                int rulerWidth = System.Math.Max(0, area.Width - titleBreadth);
                if (RightPositionedMarks)
                {
                    Title.Resize(new Rectangle(area.Left, area.Top, titleBreadth, area.Height), simpleDrawer);
                    Ruler.Resize(new Rectangle(area.Left + titleBreadth, area.Top, rulerWidth, area.Height), simpleDrawer);
                }
                else
                {
                    Ruler.Resize(new Rectangle(area.Left, area.Top, rulerWidth, area.Height), simpleDrawer);
                    Title.Resize(new Rectangle(area.Left + rulerWidth, area.Top, titleBreadth, area.Height), simpleDrawer);
                }
            }
            else
            {
                // A horizontal axis puts the ruler at the top of its area and the title in the
                // rows below it.
                int rulerHeight = System.Math.Max(0, area.Height - titleBreadth);
                Ruler.Resize(new Rectangle(area.Left, area.Top, area.Width, rulerHeight), simpleDrawer);
                Title.Resize(new Rectangle(area.Left, area.Top + rulerHeight, area.Width, titleBreadth), simpleDrawer);
            }
            base.ResizeSubArea(simpleDrawer);
        }

        internal override bool CanDrawArea()
        {
            return IsVisible && base.CanDrawArea();
        }
    }
}
