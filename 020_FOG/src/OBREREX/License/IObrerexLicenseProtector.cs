/*
 * IObrerexLicenseProtector declares the operations a license protector provides, keyed by module
 * name or activation key. Most of them report a LicenseProtectorStatus code rather than throwing.
 */
namespace OBREREX.License
{
    using FOG.Interfaces;

	public interface IObrerexLicenseProtector
	{
		LicenseProtectorStatus Validate(string moduleName);
		LicenseProtectorStatus ValidateYes(string moduleName);

		LicenseProtectorStatus PrepareAdvanced(string filePath, string readKey);

		bool KeepTrackOfTampering { get; set; }
		string UserName { get; set; }

		/// <summary>
		/// Turns a status code into text, as the token factory's decoding does for forbidding
		/// tokens.
		/// </summary>
		string GetErrorMessage(LicenseProtectorStatus errorCode);

		void StopConcurrentUsage(string moduleName);

		void TerminateAllLicenseSession();

		LicenseProtectorStatus ShowLicenseViewer();

		bool IsKeyValid(string activationKey);

		bool IsKeyMustBeHidden(string activationKey);

		/// <summary>
		/// Activation keys can be applied in two ways; IsKeyMustBeHidden is a separate query,
		/// taking the same key string, that decides between them.
		/// </summary>
		LicenseProtectorStatus ApplyInvisibleKey(string activationKey);

		LicenseProtectorStatus ApplyActivationKey(string activationKey);
		int GetKeyType(string activationKey);
		
		string GetInstallationCode(int index);

		string GetMailActivatorBlock(IActivationParameters activationParameters, string projectName, string moduleId);

		void SetLicensingGuiLanguage(LicenseLanguage language);

		string GetModuleTypeValue(string moduleName);
		string GetModuleValue(string moduleName);
		string GetSerialNumber(string moduleName);

		void SetDefaultHelpBinding();

		bool IsModuleExist(string moduleName);

		bool IsLicenceTampered { get; }
		bool IsTimeLimited(string moduleName);
	}
}
