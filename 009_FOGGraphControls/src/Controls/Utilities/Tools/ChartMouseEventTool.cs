namespace FOG.GraphControls.Controls.Utilities.Tools
{
    public enum MouseEventType {
        Unknown,
        /// <summary>
        /// Mouse scroller is pushed
        /// </summary>
        Wheel,
        /// <summary>
        /// Mouse is clicked
        /// </summary>
        Click,
        /// <summary>
        /// Mouse is double clicked
        /// </summary>
        DoubleClick,
        /// <summary>
        /// Mouse is pushed or relased
        /// </summary>
        MouseUpDown,
        /// <summary>
        /// Other names the tools use: a click, and a press or a release of a button.
        /// </summary>
        MouseClick = Click,
        MouseDown = MouseUpDown,
        MouseUp = MouseUpDown
    }


    /// <summary>
    /// Defines in which directions the graph area is moved when dragged
    /// </summary>
    public enum DragAreaType
    {
        All,
        OnlyX,
        OnlyY,
        /// <summary>
        /// The rectangle picks objects of the chart: it is drawn as dragged, in both directions.
        /// </summary>
        Object
    }
}
