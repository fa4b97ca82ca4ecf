/*
 * Lists license languages and declares a license checker that is initialized for a language. It
 * can switch language, update its license file, show an activation dialog and report training
 * state and license file name validity.
 */
using System.Windows.Forms;
using System.Globalization;

namespace FOG.Interfaces
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so inserting one shifts every
    /// later value.
    /// </summary>
    public enum LicenseLanguage
    {
        English,
        German,
        Swedish,
        Finish,
        French,
        Brazilian,
        Russian,
        Norwegian,
        Danish,
        Dutch,
        Polish,
        Thailand,
        Chinese,
        Arabic,
        Bulgarian,
        Mongolian,
        Spanish,
        Croatian,
        GreekGreece,
        BosnianBih,
        BosnianLatinBih,
        Turkish,
        KoreanKorea,
        Afghan
    }

    /// <summary>
    /// Responsible for managing license file changes.
    /// </summary>
    public interface IManagingLicenseChecker : ILicenseChecker
    {
        void Initialize(LicenseLanguage language);
        void ChangeLanguage(LicenseLanguage language);
        void UpdateLicenseFile(LicenseLanguage language);
        void ShowLicenseFileActivationDialog(IWin32Window parentWindow);
        CultureInfo[] AllditionalCultures { get; }
        bool IsTrainingVersion { get; }

        /// <summary>
        /// Returns the validity and passes a message out; LicenceFileNameError is a separate
        /// property.
        /// </summary>
        bool LicenceFileNameIsValid(out string message);
        string LicenceFileNameError { get; }
    }
}
