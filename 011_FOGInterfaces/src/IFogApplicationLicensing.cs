namespace FOG.Interfaces
{
    /// <summary>
    /// The interface, allowing to manage licensing of a specific application.
    /// </summary>
    public interface IFogApplicationLicensing
    {
        /// <summary>
        /// Creates license checker.
        /// </summary>
        IManagingLicenseChecker CreateLicenseChecker();
    }
}
