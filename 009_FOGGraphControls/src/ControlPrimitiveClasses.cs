namespace FOG.GraphControls {
    /// <summary>
    /// Determines how the background of the graph area should be colored
    /// </summary>
    public enum TypeBackgroundAreaObject {
        /// <summary>
        /// Nothing should be drawn
        /// </summary>
        None,
        /// <summary>
        /// A solid color should fill
        /// </summary>
        Solid,
        /// <summary>
        /// Gradient between two colors should fill the area
        /// </summary>
        Gradient,
        /// <summary>
        /// Bitmap image should fill the area
        /// </summary>
        Bitmap
    }

    /// <summary>
    /// Direction of the arrow drawn on an axis, or none.
    /// </summary>
    public enum TypeAxisDirectionArrow {
        None,
        LeftToRight,
        RightToLeft
    }

    public enum TypeAxis {
        /// <summary>
        /// Horizontal axis
        /// </summary>
        Horizontal,

        /// <summary>
        /// Vertical axis
        /// </summary>
        Vertical

    }
}
