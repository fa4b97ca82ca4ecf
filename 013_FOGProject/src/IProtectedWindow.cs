namespace FOG.Project
{
    /// <summary>
    /// A window that stays when the project's windows are closed: it is only hidden, so that it
    /// can be shown again.
    /// </summary>
    public interface IProtectedWindow
    {
    }
}
