using System;
using System.Globalization;
using FOG.Interfaces;
using FOG.License.Properties;
using LicProtector;

namespace FOG.License
{
    /// <summary>
    /// Wraps one native License Protector instance. Every call on this class goes through that
    /// single instance.
    /// </summary>
    internal class FogLicenseProtector : OBREREX.License.IObrerexLicenseProtector
    {
        #region Private constants

        private const string ENGLISH_LANGUAGE = "en";

        private const string NORWEGIAN_LANGUAGE = "no";

        private const string GERMAN_LANGUAGE = "de";

        private const string CHINESE_LANGUAGE = "zh-CHS";

        /// <summary>
        /// Specifies module type token.
        /// </summary>
        private const string MODULE_TYPE_VALUE_TOKEN = "LTY";

        /// <summary>
        /// Specifies total number of licenses token.
        /// </summary>
        private const string MODULE_TOTAL_LICENSES_VALUE_TOKEN = "TLI";

        /// <summary>
        /// Specifies user name token.
        /// </summary>
        private const string MODULE_USER_NAME_VALUE_TOKEN = "CST";

        /// <summary>
        /// Specifies serial numbers token.
        /// </summary>
        private const string MODULE_KEYS_VALUE_TOKEN = "KYS";

        #endregion Private constants

        #region Private variables

        /// <summary>
        /// Represents actual SDK instance that is facade for license protector.
        /// </summary>
        private readonly ILicProtectorDLL500 m_licenseProtector;

        private bool m_keepTrackOfTampering;

        #endregion Private variables

        #region Private elements

        /// <summary>
        /// Gets engine erro format.
        /// </summary>
        private static string ENGINE_ERROR_FORMAT
        {
            get { return Resources.ENGINE_ERROR_TEMPLATE; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FogLicenseProtector"/> class.
        /// </summary>
        public FogLicenseProtector()
        {
            m_licenseProtector = new LicProtectorDLL500Class();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can track external attempts 
        /// of tampering with license data.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance need to keep track of tampering; otherwise, <c>false</c>.
        /// </value>
        public bool KeepTrackOfTampering
        {
            get { return m_keepTrackOfTampering; }

            set
            {
                m_keepTrackOfTampering = value;
                SetTamperDetectionToNativeProtector(value);
            }
        }

        /// <summary>
        /// Sets the tamper detection to native protector.
        /// </summary>
        /// <param name="allow">if set to <c>true</c> [allow].</param>
        private void SetTamperDetectionToNativeProtector(bool allow)
        {
            m_licenseProtector.CheckSysdateChanged = allow;
            m_licenseProtector.TamperDetection = allow;
            m_licenseProtector.CheckLicChanged = allow;
        }

        /// <summary>
        /// Enforces the tampering tracking.
        /// </summary>
        private void EnforceTamperingTracking()
        {
            if (KeepTrackOfTampering != m_licenseProtector.TamperDetection)
            {
                SetTamperDetectionToNativeProtector(KeepTrackOfTampering);
            }
        }

        #region IFogLicenseProtector Members

        /// <summary>
        /// Validates requested module against the code that, presumably, is stored
        /// in the license file.
        /// </summary>
        /// <param name="moduleName">Module to browse for.</param>
        /// <returns>
        /// Returns <see cref="LicenseProtectorStatus"/> status.
        /// </returns>
        public OBREREX.License.LicenseProtectorStatus Validate(String moduleName)
        {
            // The requested tamper settings are reapplied before each validation, in case the
            // native side has reset them.
            EnforceTamperingTracking();

            String retrunValue = String.Empty;
            // The text returned by ValidateEx is discarded. Only the status code reaches the
            // caller.
            return (OBREREX.License.LicenseProtectorStatus)m_licenseProtector.ValidateEx(moduleName, string.Empty, true, ref retrunValue);
        }

        /// <summary>
        /// Validates requested module against the code that, presumably, is stored
        /// in the license file.
        /// No message shown in case of failure.
        /// </summary>
        /// <param name="moduleName">Module to browse for.</param>
        /// <returns>
        /// Returns <see cref="LicenseProtectorStatus"/> status.
        /// </returns>
        public OBREREX.License.LicenseProtectorStatus ValidateYes(String moduleName)
        {
            EnforceTamperingTracking();
            return (OBREREX.License.LicenseProtectorStatus)m_licenseProtector.ValidatesYes(moduleName);
        }

        

        /// <summary>
        /// The security level must be set before PrepareAdvanced runs. Tamper tracking is enforced
        /// afterwards, so the native flags match KeepTrackOfTampering after the file is prepared.
        /// </summary>
        public OBREREX.License.LicenseProtectorStatus PrepareAdvanced(String filePath, String readKey)
        {
            m_licenseProtector.SecurityLevel = 1;
            var result = m_licenseProtector.PrepareAdvanced(filePath, readKey);
            EnforceTamperingTracking();
            return (OBREREX.License.LicenseProtectorStatus)result;
        }

        /// <summary>
        /// Gets the error message that is associated with provided error code.
        /// </summary>
        /// <param name="errorCode">Error code integer value.</param>
        /// <returns>
        /// Returns error message that is associated with provided error code.
        /// </returns>
        public String GetErrorMessage(OBREREX.License.LicenseProtectorStatus errorCode)
        {
            return m_licenseProtector.GetErrorMessage((LicenseProtectorStatus)errorCode);
        }

        /// <summary>
        /// Releases concurrent usage license for specified module.
        /// </summary>
        /// <param name="moduleName">Module to browse for.</param>
        public void StopConcurrentUsage(String moduleName)
        {
            m_licenseProtector.StopConcurrentUsage(moduleName, string.Empty, true);
        }

        /// <summary>
        /// Terminates license session and releases all resources that are associated with license.
        /// </summary>
        /// <remarks>After calling this method no validation methods can be called.</remarks>
        public void TerminateAllLicenseSession()
        {
            m_licenseProtector.Quit();
        }

        /// <summary>
        /// Opens License Viewer Dialog.
        /// </summary>
        /// <returns>
        /// Returns result of License Viewer processing.
        /// </returns>
        /// <remarks>Additional type library extension is required in order to get this method work.</remarks>
        public OBREREX.License.LicenseProtectorStatus ShowLicenseViewer()
        {
            return (OBREREX.License.LicenseProtectorStatus)m_licenseProtector.ShowLicViewer();
        }


        public bool IsKeyValid(string activationKey)
        {
            return m_licenseProtector.IsKeyValid(activationKey);
        }

        /// <summary>
        /// Returns true only when the key has no installation code and is not a total, permanent
        /// activation key. For example, a key with copy protection type -1, key type 0 and
        /// activation 1, and no installation code, returns false. Any key that carries an
        /// installation code also returns false.
        /// </summary>
        public bool IsKeyMustBeHidden(string activationKey)
        {
            int copyProtectionType = m_licenseProtector.GetKeyCopyProtectionType(activationKey);
            int keyType = m_licenseProtector.GetKeyType(activationKey);
            int activation = m_licenseProtector.GetKeyActivation(activationKey);
            string installationCode = m_licenseProtector.GetKeyInstcode(activationKey);
            bool isInstCode = !string.IsNullOrEmpty(installationCode);
            return !(copyProtectionType == -1 && // total key
                   keyType == 0 &&               // permanent key
                   activation == 1 &&            // activation key
                   string.IsNullOrEmpty(installationCode) // no instcode required
                  ) &&
                  !isInstCode;
        }

        /// <summary>
        /// Applies a key which should not be shown to the user. (LT5 technology)
        /// </summary>
        /// <param name="activationKey">The license key to apply.</param>
        /// <returns></returns>
        public OBREREX.License.LicenseProtectorStatus ApplyInvisibleKey(string activationKey)
        {
            return (OBREREX.License.LicenseProtectorStatus)m_licenseProtector.ApplyInvisibleKey(activationKey);
        }

        /// <summary>
        /// Applies a live 'clear' key (like advanced keys), which is hidden from the user.
        /// </summary>
        /// <param name="activationKey">The license key to apply.</param>
        /// <returns></returns>
        public OBREREX.License.LicenseProtectorStatus ApplyActivationKey(string activationKey)
        {
            return (OBREREX.License.LicenseProtectorStatus)m_licenseProtector.ApplyActivationKey(activationKey);
        }

        public int GetKeyType(string activationKey)
        {
            return m_licenseProtector.GetKeyType(activationKey);
        }

        /// <summary>
        /// Gets the Installation Code (IC) needed to activate the product / a component / a feature
        /// </summary>
        /// <param name="index">index starts from zero for the product</param>
        /// <returns>installation code needed by one component or one feature</returns>
        public string GetInstallationCode(int index)
        {
            // The index is passed to the native call by casting it to the LPCopyProtectDLL500
            // enum. Index 0 is the product itself.
            return m_licenseProtector.GetInstCode((LPCopyProtectDLL500)index);
        }

        /// <summary>
        /// Only the serial number, project name, user name, e-mail and module id are passed. Every
        /// other field is left empty or false, and the final flag is true. The caller must supply
        /// non-null activationParameters.
        /// </summary>
        public string GetMailActivatorBlock(IActivationParameters activationParameters, String projectName, string moduleId)
        {
            return m_licenseProtector.GetMailActivatorBlock(activationParameters.SerialNumber, projectName, activationParameters.UserName, activationParameters.UserEmail, moduleId, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false, false, false, false, string.Empty, string.Empty, true);
        }

        /// <summary>
        /// Any language without its own case, including values added later, falls back to English.
        /// </summary>
        public void SetLicensingGuiLanguage(LicenseLanguage language)
        {
            switch (language)
            {
                case LicenseLanguage.English:
                    m_licenseProtector.SetLanguage(ENGLISH_LANGUAGE);
                    break;
                case LicenseLanguage.German:
                    m_licenseProtector.SetLanguage(GERMAN_LANGUAGE);
                    break;
                case LicenseLanguage.Norwegian:
                    m_licenseProtector.SetLanguage(NORWEGIAN_LANGUAGE);
                    break;
                case LicenseLanguage.Chinese:
                    m_licenseProtector.SetLanguage(CHINESE_LANGUAGE);
                    break;
                default:
                    m_licenseProtector.SetLanguage(ENGLISH_LANGUAGE);
                    break;
            }
        }

        /// <summary>
        /// Gets or sets the name of the licensed customer.
        /// </summary>
        public String UserName
        {
            get
            {
                return m_licenseProtector.GetCustomer();
            }
            // The customer is written with an empty module name. Any status other than ok throws a
            // LicenseException, with a message built from the code and its engine text.
            set
            {
                var result = m_licenseProtector.SetVal(string.Empty, MODULE_USER_NAME_VALUE_TOKEN, value);
                if (result != LicenseProtectorStatus.ok)
                {
                    throw new LicenseException(DecodeStandardReturnCode(result));
                }
            }
        }

        /// <summary>
        /// Decodes a standard LP result code
        /// </summary>
        /// <param name="resultCode">the code to decode</param>
        /// <returns>a user-friendly message for the code</returns>
        private String DecodeStandardReturnCode(LicenseProtectorStatus resultCode)
        {
            return String.Format(ENGINE_ERROR_FORMAT,
                                 ((Int32)resultCode).ToString(CultureInfo.InvariantCulture), m_licenseProtector.GetErrorMessage(resultCode));
        }

        /// <summary>
        /// Gets license type for the provided module name.
        /// </summary>
        /// <param name="moduleName">Name of the module used for license validation.</param>
        /// <returns>
        /// Returns license type description for the provided module name.
        /// </returns>
        public string GetModuleTypeValue(string moduleName)
        {
            return m_licenseProtector.GetVal(moduleName, MODULE_TYPE_VALUE_TOKEN);
        }

        /// <summary>
        /// Gets license total number for the provided module name.
        /// </summary>
        /// <param name="moduleName">Name of the module used for license validation.</param>
        /// <returns>
        /// Returns license number for the provided module name.
        /// </returns>
        public string GetModuleValue(string moduleName)
        {
            return m_licenseProtector.GetVal(moduleName, MODULE_TOTAL_LICENSES_VALUE_TOKEN);
        }

        /// <summary>
        /// Keys are stored separated by semicolons, and only the first non-empty one is returned.
        /// "A1;B2;" gives "A1", while ";;" or a missing value gives an empty string.
        /// </summary>
        public string GetSerialNumber(string moduleName)
        {
            String result = m_licenseProtector.GetVal(moduleName, MODULE_KEYS_VALUE_TOKEN);
            if (String.IsNullOrEmpty(result))
            {
                return String.Empty;
            }

            String[] keys = result.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (keys.Length == 0)
            {
                return String.Empty;
            }

            return keys[0];
        }

        /// <summary>
        /// Sets the direct binding to the help file
        /// </summary>
        public void SetDefaultHelpBinding()
        {
            m_licenseProtector.SetRegisterHelp("", "", "", "", "", "", "");
        }

        /// <summary>
        /// Verifies that such module exist.
        /// </summary>
        /// <param name="moduleName">Name of the module used for license validation.</param>
        /// <returns>
        /// Returns <code>true</code> if such module name exist; otherwise returns <code>false</code>.
        /// </returns>
        public bool IsModuleExist(string moduleName)
        {
            return !String.IsNullOrEmpty(m_licenseProtector.ModuleName(moduleName));
        }

        /// <summary>
        /// Gets value indicating whether license is being tampred.
        /// </summary>
        /// <value>
        /// <c>true</c> if license is being tampered; otherwise, <c>false</c>.
        /// </value>
        public bool IsLicenceTampered
        {
            get { return m_licenseProtector.LicenceTampered || m_licenseProtector.SysdateChanged; }
        }

        /// <summary>
        /// Checks whether license is time limited or not.
        /// </summary>
        /// <param name="moduleName">Name of the module used for license validation.</param>
        /// <returns>
        /// Returns <c>true</c> if license is time limited; otherwise returns <c>false</c>.
        /// </returns>
        public bool IsTimeLimited(string moduleName)
        {
            if (m_licenseProtector.NoOfDays(moduleName) > 0)
            {
                return true;
            }

            DateTime expireDate = new DateTime(2000, 1, 1);
            return m_licenseProtector.ExpiredOn(moduleName) > expireDate;
        }

        /// <summary>
        /// Gets the name of customer concatinated with licence count.
        /// </summary>
        public string GetCustomerName()
        {
            return m_licenseProtector.GetVal("I9001", MODULE_TOTAL_LICENSES_VALUE_TOKEN) + " - " + m_licenseProtector.GetCustomer();
        }

        #endregion
    }
}
