namespace FOG.Interfaces
{
    /// <summary>
    /// Provides core locations for FOG license assistant, located in EXE and ARC dir.
    /// </summary>
    /// <remarks>
    /// AssistantLocation: C:\Program Files (x86)\FOG\FOG2011\FOG_Licensing\EXE\
    /// ConfigLocation: C:\Program Files (x86)\FOG\FOG2011\FOG_Licensing\ARC\
    /// </remarks>
    public interface ILicenseAssistantProvider
    {
        /// <summary>
        /// Gets the folder I which the FOG license assistent program is located.
        /// </summary>
        string LicenseAssistantLocation { get; }

        /// <summary>
        /// Returns the folder containing the files with the active language for licensing.
        /// </summary>
        string LicenseConfigFileLocation { get; }
    }
}
