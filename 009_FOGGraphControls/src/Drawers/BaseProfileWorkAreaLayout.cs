using FOG.Interfaces;
using System.Drawing;

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// Default layout of all subareas in the profile main area. 
    /// </summary>
    public class BaseProfileWorkAreaLayout : IProfileWorkAreaLayout
    {
        /// <summary>
        /// Main work area, which is being calculated.
        /// </summary>
        private IProfileWorkArea m_workArea;

        /// <summary>
        /// (Protected) Get the legend area of the profile.
        /// </summary>
        protected IProfileLegendArea LegendArea
        {
            get { return m_workArea.LegendArea; }
        }

        protected IAxisAreaList AxisYList
        {
            get { return m_workArea.AxisYList; }
        }

        protected IAxisArea AxisX
        {
            get { return m_workArea.AxisX; }
        }

        protected IProfileTableArea TableArea
        {
            get { return m_workArea.TableArea; }
        }

        protected IProfileTableLegendArea TableLegendArea
        {
            get { return m_workArea.TableLegendArea; }
        }

        protected Rectangle AreaBoundary
        {
            get { return m_workArea.AreaBoundary; }
        }

        /// <summary>
        /// (Protected) Get the background area of the profile,
        /// which contains background mark lines inside
        /// </summary>
        protected IProfileBackgroundMarkLinesArea BackgroundMarkLinesArea
        {
            get { return m_workArea.BackgroundMarkLinesArea; }
        }

        protected IProfileDrawArea DrawArea
        {
            get { return m_workArea.DrawArea; }
        }

        protected IProfileDrawArea DrawBackgroundArea
        {
            get { return m_workArea.DrawBackgroundArea; }
        }

        /// <summary>
        /// (Protected) Get the area of curve legend area in the profile.
        /// </summary>
        protected IProfileCurveLegendArea CurveLegendArea
        {
            get { return m_workArea.CurveLegendArea; }
        }

        /// <summary>
        /// Must be called before UpdateSubareaLayouts; every area property reads through the stored
        /// work area.
        /// </summary>
        public void Initialize(IProfileWorkArea parentArea)
        {
            m_workArea = parentArea;
        }

        /// <summary>
        /// Calculate the size of each subarea in the profile main area.
        /// Calculate others after finish calculating the size of table legend, axis x,
        /// from bottom to top
        /// </summary>
        /// <param name="simpleDrawer"></param>
        public virtual void UpdateSubareaLayouts(ISimpleDrawer simpleDrawer)
        {
            int legendHeight = LegendArea.GetRequiredHeight(simpleDrawer);
            int fromAxisWidth = AxisYList.GetRequiredFromWidth(simpleDrawer);
            int toAxisWidth = AxisYList.GetRequiredToWidth(simpleDrawer);
            int timeAxisHeight = AxisX.GetRequiredWidth(simpleDrawer);
            int tableHeight = TableArea.GetRequiredHeight(simpleDrawer);

            int tableLegendWidth = TableLegendArea.GetRequiredWidth(simpleDrawer);

            // The left column is shared by the Y "from" axis and the table legend, so it takes the
            // wider of the two.
            int maxAxisWidth = System.Math.Max(fromAxisWidth, tableLegendWidth);

            int marginLegendHeight = legendHeight;
            int diagramHeight = AreaBoundary.Height - timeAxisHeight - tableHeight - legendHeight;
            int timeAxisMarginHeight = timeAxisHeight;

            // ensure the minimal height of the diagram, which is a third of total height
            if (diagramHeight * 3 < AreaBoundary.Height)
            {
                // The diagram gets at least a third of the total height but never more than
                // remains after the time axis and legend; the table is then what gets squeezed.
                // Example: height 300, legend 40, axis 30, table 200 gives 30, raised to min(100,
                // 230) = 100.
                diagramHeight = System.Math.Min(AreaBoundary.Height / 3, AreaBoundary.Height - timeAxisHeight - marginLegendHeight);
            }


            // Grid of three columns (from axis, plot, to axis) by rows legend, diagram, time axis
            // and table; the fourth row is implied by GetSubAreas from the remaining height.
            Rectangle[,] subareaGroup = GetSubAreas(
                AreaBoundary, new int[] { maxAxisWidth, AreaBoundary.Width - maxAxisWidth - toAxisWidth },
                new int[] { marginLegendHeight, diagramHeight, timeAxisMarginHeight });

            /// table and axes
            LegendArea.Resize(subareaGroup[1, 0], simpleDrawer);
            BackgroundMarkLinesArea.Resize(subareaGroup[1, 1], simpleDrawer);
            DrawArea.Resize(subareaGroup[1, 1], simpleDrawer);
            DrawBackgroundArea.Resize(subareaGroup[1, 1], simpleDrawer);
            // Column 0 and column 2 of the diagram row hold the two Y axis extents on either side
            // of the plot.
            AxisYList.SetFromExtent(subareaGroup[0, 1], simpleDrawer);
            AxisYList.SetToExtent(subareaGroup[2, 1], simpleDrawer);
            AxisX.Resize(subareaGroup[1, 2], simpleDrawer);

            TableLegendArea.Resize(subareaGroup[0, 3], simpleDrawer);
            TableArea.Resize(subareaGroup[1, 3], simpleDrawer);

            ///curve legend
            var curveLegendSize = CurveLegendArea.GetRequiredSize(simpleDrawer);
            // Must run after DrawArea.Resize because the curve legend is anchored to the resized
            // draw area: right-aligned, starting a quarter of the way down.
            CurveLegendArea.Resize(new Rectangle(
                 (DrawArea.AreaBoundary.Right - curveLegendSize.Width),
                (DrawArea.AreaBoundary.Top + DrawArea.AreaBoundary.Height / 4),
                curveLegendSize.Width, curveLegendSize.Height), simpleDrawer);
        }

        /// <summary>
        /// (Protected) Create sub areas for a large profile area.
        /// </summary>
        /// <param name="originalArea">original profile area</param>
        /// <param name="columnWidth">columns</param>
        /// <param name="rowHeight">rows</param>
        protected Rectangle[,] GetSubAreas(Rectangle originalArea, int[] columnWidth, int[] rowHeight)
        {
            return SubAreaUtils.GetSubAreas(originalArea, columnWidth, rowHeight);
        }
    }
}
