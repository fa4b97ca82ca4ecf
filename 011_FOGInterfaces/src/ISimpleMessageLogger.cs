namespace FOG.Interfaces
{
    /// <summary>
    /// Collects plain text messages into an IFogSimpleMessages list.
    /// </summary>
    public interface ISimpleMessageLogger
    {
        /// <summary>
        /// Return or create formed message list.
        /// </summary>
        IFogSimpleMessages Messages { get; }

        /// <summary>
        /// Add new message in list.
        /// </summary>
        /// <param name="message">The message.</param>
        void Add(string message);
    }
}
