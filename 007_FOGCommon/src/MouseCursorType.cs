namespace FOG.Common
{
    /// <summary>
    /// Mouse cursors the program shows over the host.
    /// </summary>
    public enum MouseCursorType
    {
        Default,
        Arrow,
        HourGlass,

        Hourglass = HourGlass
    }
}
