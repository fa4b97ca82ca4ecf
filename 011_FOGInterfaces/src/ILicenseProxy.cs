using System.Globalization;
using FOG.Interfaces;

namespace FOG.Interfaces
{
    /// <summary>
    /// Main interface for handling all licensing issues, such as sharing phisical licenses, storing trial periods in the registry etc.
    /// </summary>
    public interface ILicenseProxy
    {
        /// <summary>
        /// Checks licensing for one project type.
        /// </summary>
        bool IsProjectTypeLicensed(ProjectTypes projectType);

        CultureInfo[] AdditionalLicensedCultures { get; }

        bool IsTrainingVersion { get; }

        bool IsDemoLicense(ProjectTypes projectType);

        /// <summary>
        /// The licence is held until FreeLicence is called.
        /// </summary>
        ILicenseStatus RequestExclusiveLicense(ProjectTypes projectType);

        /// <summary>
        /// Releases the licence taken by RequestExclusiveLicense.
        /// </summary>
        void FreeLicence();

        void ShowLicenseDialog();

        void ShowLicenseInfoDialog();

        string LicenseVersion { get;}

        /// <summary>
        /// Gets your info about the licence. When invoked, should be only one license alive.
        /// </summary>
        ILicenseStatus GetLicenseStatus(ProjectTypes projectType);

        /// <summary>
        /// Sets the language currently selected by the user.
        /// </summary>
        void SetLanguage();
    }
}
