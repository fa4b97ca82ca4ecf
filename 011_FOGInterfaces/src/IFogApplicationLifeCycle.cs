namespace FOG.Interfaces
{
    /// <summary>
    /// Callbacks driven by the owning extension: initializing, then logon and logoff per task, then
    /// shutdown.
    /// </summary>
    public interface IFogApplicationLifeCycle
    {
        /// <summary>
        /// This function is called from to the owner extension to collect all shortcuts, commands etc.
        /// </summary>
        void OnExtensionInitializing(IBelnoTra extension);

        /// <summary>
        /// This function is called from the owner extension to shutdown all resources.
        /// </summary>
        void OnExtensionShutdown();

        /// <summary>
        /// This function is called from the owner extension for every Workstation task logon.
        /// </summary>
        void OnLogon();

        /// <summary>
        /// This function is called from the owner extension for every Workstation task logoff.
        /// </summary>
        void OnLogoff();

        /// <summary>
        /// The current application session.
        /// </summary>
        IFogApplicationSession Session { get; }
    }
}
