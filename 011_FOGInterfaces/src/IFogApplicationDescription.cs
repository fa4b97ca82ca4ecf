namespace FOG.Interfaces
{
    /// <summary>
    /// Product naming and storage locations shared by all components.
    /// </summary>
    public interface IFogApplicationDescription
    {
        /// <summary>
        /// The short name of thus application. 
        /// Must appear in some common places, such as application title line, error messages, log file names, etc.
        /// </summary>
        string ApplicationName { get; }


        /// <summary>Long description of the application.</summary>
        string ApplicationDescription { get; }

        /// <summary>
        /// Official name of the application product.
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// The name of the directory in Common user data hive used by this application to store files available to all users.
        /// </summary>
        string CommonProgramDataSubpath { get; }

        /// <summary>
        /// The relative registry path that this product lives under. Combined with SOFTWARE and /CURRENT_USER or /LOCAL_MACHINE
        /// </summary>
        string RegistryKeyPath { get; }
    }
}
