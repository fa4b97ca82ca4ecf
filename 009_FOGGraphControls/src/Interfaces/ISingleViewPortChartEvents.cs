using System;
using System.ComponentModel;
using FOG.GraphControls.Controls;

namespace FOG.GraphControls.Interfaces {
    /// <summary>
    /// Handler for the chart mouse events, which pass chart-specific event arguments.
    /// </summary>
    public delegate void ChartMouseAction(Object sender, ChartMouseEventArgs e);
    public interface ISingleViewPortChartEvents {

        /// <summary>
        /// Raise when any mouse button is clicked on the chart in the graph area.
        /// </summary>
        [Browsable(true)]
        event ChartMouseAction ChartMouseClick;

        /// <summary>
        /// Raise when the mouse is moved on the chart in the graph area.
        /// </summary>
        [Browsable(true)]
        event ChartMouseAction ChartMouseMove;

        /// <summary>
        /// Raise when the mouse button is pushed down on a chart in the graph area.
        /// </summary>
        [Browsable(true)]
        event ChartMouseAction ChartMouseDown;

        /// <summary>
        /// Raise when the mouse button, which is pushed down onthe chart in the gagh
        /// ares, is released.
        /// </summary>
        [Browsable(true)]
        event ChartMouseAction ChartMouseUp;

        /// <summary>
        /// Raise when any mouse button is double clicked in the chart area.
        /// </summary>
        [Browsable(true)]
        event ChartMouseAction ChartMouseDoubleClick;

        /// <summary>
        /// Raise when the mouse wheel is rolled in the chart area.
        /// </summary>
        [Browsable(true)]
        event ChartMouseAction ChartMouseWheel;
    }
}
