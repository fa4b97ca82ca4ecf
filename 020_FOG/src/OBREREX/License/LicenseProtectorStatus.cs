/*
 * LicenseProtectorStatus is the set of int result codes that protector calls return and that
 * tokens store.
 */
namespace OBREREX.License
{
	public enum LicenseProtectorStatus : int
	{
		/// <summary>
		/// Passed is 0, the enum's default, so an unassigned status reads as passed.
		/// </summary>
		lpLicencePassed = 0,
		lpLicenceDemoMode = 1,
		lpLicFileNotRegistered = 2,
		lpModuleIsNo = 3,
		lpDoNotContinue = 4,
		lpResultPending = 5,
		/// <summary>
		/// The values have gaps, so casting an arbitrary int may produce a value with no name here.
		/// </summary>
		lpLicenceExpired = 16,
		lpDemoLicenceExpired = 17,
		lpTooManyModuleUser = 32,
		lpUserIsDeactivated = 64,
		lpNoLicFileAccess = 128,
		lpNoRegistryAccess = 129,
		lpModuleNotFound = 256,
		lpKeyAlreadyUsed = 257,
		lpKeyNotReadable = 258,
		lpInvalidLicence = 512,
		lpInvalidInstCode = 1024,
		lpInvalidLicFile = 2048,
		lpEmptyInstcode = 2049,
		lpWebserviceError = 3001,
		lpNoUser = 4096,
		lpNoItem = 4097,
		lpEntryNotFound = 4098,
		lpInvalidType = 4099,
		lpModuleExists = 4100,
		lpInvalidParameter = 4101,
		lpInsufficientLicence = 4102,
		lpNoSerial = 4103,
		lpSerialIsNotAllowedHere = 4104,
		lpUserCancel = 5000,
		lpUnsupportedVersion = 8192,
		lpUnknownLanguage = 8193,
		lpNotImplemented = 8194,
		lpSysdateChanged = 16382,
		lpLicTampered = 16383,
		lpUnhandledError = 16384
	}
}
