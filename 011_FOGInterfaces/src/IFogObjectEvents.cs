namespace FOG.Interfaces
{
    /// <summary>
    /// Events of a FOG object raised on its own changes.
    /// </summary>
    public interface IFogObjectEvents
    {
    }
}
