namespace FOG.Common
{
    /// <summary>
    /// Numbers of the window messages the forms react to.
    /// </summary>
    public enum WindowMessages
    {
        WM_LBUTTONDOWN = 0x0201,
        WM_PARENTNOTIFY = 0x0210
    }
}
