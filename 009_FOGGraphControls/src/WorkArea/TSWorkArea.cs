/*
 * Lays out and draws a time series chart: the value axis on the left, the time axis below, the
 * line legend on the right, and the curves with their grid in the middle. Settings arrive as one
 * object, and each sub-area's part is looked up by name; a part that is missing or of another type
 * reaches its sub-area as null. ResizeSubArea lays everything out, points the view port at the
 * plot rectangle and rebuilds the axis marks. NormalizeViewPort fits the view to the data extent.
 */
using System;
using System.Drawing;
using FOG.GraphControls.AxisArea;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.WorkArea
{
    /// <summary>
    /// Work area of a time series chart: the time axis below, the value axis left, the line legend
    /// right and the curves with their grid in the middle.
    /// </summary>
    internal sealed class TSWorkArea : TimeSeriesArea
    {
        private ITSWorkAreaSetting m_settings;

        public TSWorkArea()
        {
            BackgroundMarkLines = new BackgroundMarkLinesArea();
            AxisX = new Axis(TypeAxis.Horizontal);
            AxisY = new Axis(TypeAxis.Vertical);
            DrawArea = new TSDrawArea();
            LineLegendArea = new TSLineLegendArea();

            AddGraphArea(BackgroundMarkLines);
            AddGraphArea(AxisX);
            AddGraphArea(AxisY);
            AddGraphArea(DrawArea);
            AddGraphArea(LineLegendArea);

            m_resizeSubAreaBeforeDraw = true;
        }

        public BackgroundMarkLinesArea BackgroundMarkLines { get; private set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public TSDrawArea DrawArea { get; private set; }
        public TSLineLegendArea LineLegendArea { get; private set; }

        /// <summary>
        /// The parts of the settings the sub-areas need are found by their names.
        /// </summary>
        public ITSWorkAreaSetting Settings
        {
            get { return m_settings; }
            set
            {
                m_settings = value;
                if (m_settings == null)
                    return;
                BackgroundMarkLines.Settings = m_settings.GetSetting("BackgroundArea") as IBackgroundAreaSetting;
                AxisX.Settings = m_settings.GetSetting("AxisX") as IAxisAreaSetting;
                AxisY.Settings = m_settings.GetSetting("AxisY") as IAxisAreaSetting;
                DrawArea.Settings = m_settings.GetSetting("DrawArea") as ITSDrawAreaSetting;
                LineLegendArea.Settings = m_settings.GetSetting("LineLegendArea") as ITSLineLegendAreaSetting;
                // The construct settings go to this area itself, not to a sub-area.
                ConstructSettings = m_settings.GetSetting("Construct") as IFOGCrossingSectionSetting;
            }
        }

        /// <summary>
        /// Fits the view to all the data.
        /// </summary>
        public void NormalizeViewPort()
        {
            if (ViewPort == null)
                return;
            // A view port that was never laid out gets a 100 by 100 device port, so the fit has a
            // device size to map to.
            if (ViewPort.DevicePort.IsEmpty)
                NormalizeDeviceViewPort(ViewPort, new Rectangle(0, 0, 100, 100));
            ZoomToPhysicalExtent(ViewPort, CalculateDataExtent());
        }

        protected override void ResizeSubArea(ISimpleDrawer simpleDrawer)
        {
            Rectangle area = AreaBoundary;
            int widthY = AxisY.GetRequiredWidth(simpleDrawer);
            int heightX = AxisX.GetRequiredWidth(simpleDrawer);
            // The legend gets at most a third of the width: in a 900-wide area, a legend asking
            // for 400 gets 300.
            int legendWidth = Math.Min(LineLegendArea.GetRequiredSize(simpleDrawer).Width, area.Width / 3);

            // Example: with an area of 0,0,900,600, widthY 50, heightX 30 and a 300-wide legend,
            // the plot is (50,0)-(600,570). Math.Max keeps the right edge from passing the left
            // edge, and the bottom from passing the top.
            Rectangle drawRectangle = Rectangle.FromLTRB(area.Left + widthY, area.Top,
                Math.Max(area.Left + widthY, area.Right - legendWidth), Math.Max(area.Top, area.Bottom - heightX));
            AxisY.Resize(new Rectangle(area.Left, drawRectangle.Top, widthY, drawRectangle.Height), simpleDrawer);
            AxisX.Resize(new Rectangle(drawRectangle.Left, drawRectangle.Bottom, drawRectangle.Width, heightX), simpleDrawer);
            // The legend starts at the plot's right edge and spans the full height, including the
            // strip beside the time axis.
            LineLegendArea.Resize(new Rectangle(drawRectangle.Right, area.Top, legendWidth, area.Height), simpleDrawer);
            BackgroundMarkLines.Resize(drawRectangle, simpleDrawer);
            DrawArea.Resize(drawRectangle, simpleDrawer);

            if (ViewPort != null)
            {
                ViewPort.DevicePort = drawRectangle;
                if (m_settings != null)
                {
                    IAxisAreaSetting axisX = AxisX.Settings;
                    IAxisAreaSetting axisY = AxisY.Settings;
                    // Marks are rebuilt only when both axes have settings, since the fonts come
                    // from them; otherwise the axes keep their previous marks.
                    if (axisX != null && axisY != null)
                    {
                        ViewPort.GenerateMarks(simpleDrawer, axisX.Text.Font.Font, axisY.Text.Font.Font, AxisX.Unit, AxisY.Unit);
                        AxisX.ArrayMarks = ViewPort.AxisMarkX;
                        AxisY.ArrayMarks = ViewPort.AxisMarkY;
                        AxisX.ArraySignedMarks = ViewPort.SignedAxisMarkX;
                        AxisY.ArraySignedMarks = ViewPort.SignedAxisMarkY;
                    }
                }
            }
            base.ResizeSubArea(simpleDrawer);
        }
    }
}
