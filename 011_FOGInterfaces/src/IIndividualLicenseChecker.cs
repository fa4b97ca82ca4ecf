using System.Globalization;

namespace FOG.Interfaces
{
    /// <summary>
    /// Supports the standard windows/ICW Technologies license mechanism with 3D language support.
    /// </summary>
    public interface IIndividualLicenseChecker : ILocationDependentLicenseChecker, ILicenseActivator
    {
        /// <summary>
        /// Path to the license file. For internal use only.
        /// </summary>
        string LicenseFilePath { get;}

        /// <summary>
        /// Array of cultures which are allowed to use this license in addition to the enabled standard cultures
        /// (given by the license). Contains the "1BLICENSETE"-cultures ("$3D"). Can be <c>null</c>.
        /// </summary>
        CultureInfo[] AdditionalCultures { get; }

        /// <summary>
        /// Indicates whether  <see cref="AdditionalCultures"/> are enabled.
        /// </summary>
        bool IsTrainingVersion { get; }
    }
}
