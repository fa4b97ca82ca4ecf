namespace FOG.Interfaces
{
    /// <summary>
    /// Deprecated: This setting is replaced by the language settings in the FOG_LicenseAssistant's config
    /// file (<see cref="ILicenseAssistantProvider.LicenseConfigFileLocation"/>).
    /// </summary>
    public interface IGeneralCultureSettings : IFogSettings
    {
        /// <summary>
        /// Gets or sets the culture used during application runtime.
        /// 
        /// Deprecated: Replaced by the <see cref="ILicenseAssistantProvider"/> and its config file in the folder
        /// returned from <see cref="ILicenseAssistantProvider.LicenseConfigFileLocation"/>.
        /// </summary>
        string CultureName {  get; set;}
    }
}
