namespace FOG.Interfaces
{
    public interface IHelpFactory
    {
        /// <summary>
        /// Gets the currently used help system.
        /// </summary>
        IHelpSystem Current { get; }
    }
}
