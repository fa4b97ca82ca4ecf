namespace FOG.Interfaces
{
    /// <summary>
    /// One axis of a profile.
    /// </summary>
    public interface IAxisArea : IResizableArea, IVerticalArea
    {
    }
}
