/*
 * Declares a single-module license checker that is initialized with a language and file path and
 * hands out disposable tokens.
 */
namespace OBREREX.License
{
    using FOG.Interfaces;

	/// <summary>
	/// Interface for accessing license checkers.
	/// </summary>
	public interface ISimpleModuleLicenseChecker
	{
        void Initialize(LicenseLanguage language, string licenseFilePath);
        string LicenseFilePath { get; }

        ILicenseToken RequestDisposableLicense();

        void TerminateAllLicenseSession();
	}
}
