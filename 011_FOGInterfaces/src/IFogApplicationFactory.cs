namespace FOG.Interfaces
{
    /// <summary>
    /// A description of the factory creating IFOGApplication object
    /// </summary>
    public interface IFogApplicationFactory
    {
        /// <summary>
        /// Creates an instance of the object implementing IFogApplication.
        /// </summary>
        IFogApplication CreateApplication();
    }
}
