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
        MouseUpDown
    }


    /// <summary>
    /// Defines in which directions the graph area is moved when dragged
    /// </summary>
    public enum DragAreaType
    {
        All,
        OnlyX,
        OnlyY
    }
}
