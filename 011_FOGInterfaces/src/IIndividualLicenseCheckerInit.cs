namespace FOG.Interfaces
{
    /// <summary>
    /// Provides initialization methods for <see cref="IIndividualLicenseChecker"/>.
    /// </summary>
    public interface IIndividualLicenseCheckerInit
    {
        /// <summary>
        /// Initializes the license checker to contain the correct licensing dll for 
        /// the given language.
        /// </summary>
        /// <param name="licenseFilePath">The path (excluding filename) to the license file.</param>
        void Initialize(LicenseLanguage language, string licenseFilePath);

        /// <summary>
        /// Changes the language of the underlying licensing dll (either from standard to training or back).
        /// </summary>
        void SetLicensingGuiLanguage(LicenseLanguage language);

        /// <summary>
        /// Changes the file path to the license file to read.
        /// </summary>
        /// <param name="licenseFilePath">The path (including filename) to the license file.</param>
        void ChangeLicenseFile(string licenseFilePath);
    }
}
