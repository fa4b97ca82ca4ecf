namespace FOG.Interfaces
{
    /// <summary>
    /// The vertical axes of a profile, placed at its left and right side.
    /// </summary>
    public interface IAxisAreaList : IBiVerticalArea
    {
    }
}
