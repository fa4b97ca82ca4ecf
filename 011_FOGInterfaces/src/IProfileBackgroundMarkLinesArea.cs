namespace FOG.Interfaces
{
    /// <summary>
    /// The area behind a longitudinal profile that holds the mark lines.
    /// </summary>
    public interface IProfileBackgroundMarkLinesArea : IResizableArea
    {
    }
}
