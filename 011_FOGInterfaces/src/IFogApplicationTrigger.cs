namespace FOG.Interfaces
{
    /// <summary>
    /// Reacts to events of the application on its own once created; the workflow disposes it at
    /// the end.
    /// </summary>
    public interface IFogApplicationTrigger
    {
    }
}
