namespace FOG.GraphControls.AxisArea
{
    /// <summary>
    /// Вид области подписи оси.
    /// </summary>
    public enum TypesForMarks
    {
        HorizontalAxisMark,
        VerticalAxisMark
    }
}
