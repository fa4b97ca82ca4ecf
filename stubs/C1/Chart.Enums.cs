// Stands in for the ComponentOne chart library (namespace C1.Chart: enumerations and ElementSize).
namespace C1.Chart
{
    /// <summary>
    /// This stub lists fewer chart types than the library, which also offers Bubble and Candlestick
    /// among others.
    /// </summary>
    public enum ChartType { Column, Bar, Line, LineSymbols, Scatter, Area, Spline, SplineSymbols, SplineArea, Step, StepSymbols, StepArea, StepBar }

    public enum Position { None, Left, Top, Right, Bottom, Auto }

    public enum TimeUnits { Day, Week, Month, Quarter, Year }

    public enum TickMark { None, Cross, Inside, Outside }

    public enum Easing { Linear, Swing, EaseInQuad, EaseOutQuad }

    public enum AnimationType { All, Series, Points }

    public enum AnimationSettings { None, Load, Update, Axes, All }

    public enum AnimationDirection { X, Y }

    public enum AxisGroupSeparator { None, Horizontal, Vertical, Grid }

    public enum AxisLabelAlignment { Left, Center, Right }

    public enum ContentOptions { None, WordWrap, Trim }

    public enum LabelOverlapping { Show, Hide }

    public enum LabelOverlappingOptions { OutsidePlotArea, OverlapDataPoints }

    public enum LabelPosition { None, Left, Top, Right, Bottom, Center }

    public enum Orientation { Auto, Horizontal, Vertical }

    public enum LegendScrollBars { None, Vertical, Horizontal }

    public enum TextWrapping { None, Wrap, Truncate }

    public enum ElementSizeType { Pixel, Percentage }

    public enum ImageFormat { Png, Jpg, Svg }

    public enum ChartSelectionMode { None, Series, Point }

    /// <summary>A size in pixels or in percent of the available room.</summary>
    public class ElementSize
    {
        public ElementSizeType SizeType { get; set; }

        public double Value { get; set; }
    }
}
