/*
 * Decides whether licensed modules may be used. It opens a license file through a protector object
 * and turns the protector's status codes into allowed, demo or forbidding tokens. It also applies
 * activation keys and builds activation request emails. Initialize must run before anything else:
 * it sets the GUI language, builds the activation settings and opens the file. The stored opening
 * status then gates every later license request and the license viewer. Derived classes supply the
 * keyholder for the read key, the activation settings, the module collection, the main module and
 * project names, and the per-module request logic, which can delegate to
 * ValidateModuleForLicensedApplication.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.License.Properties;
using OBREREX.License;
using OBREREX.License.Checkers;

namespace FOG.License.Checkers
{
    public abstract class BaseIndividualLicenseChecker : IIndividualLicenseChecker, ILocationDependentLicenseChecker, ILicenseChecker, ILicenseActivator, IIndividualLicenseCheckerInit
    {
        #region Constants

        /// <summary>
        /// Module type value the protector reports for a yes/no module. Such a module is then
        /// checked with ValidateYes, and an answer of "No" forbids it.
        /// </summary>
        private const string YES_NO_MODULE_TYPE_STRING = "Y";
        /// <summary>
        /// Module type value for a concurrent module. These get NetworkConcurrent tokens that are
        /// tracked, and StopLicense releases their usage.
        /// </summary>
        private const string CONCURRENT_MODULE_TYPE_STRING = "R";
        /// <summary>
        /// GetKeyType result that makes ApplyKey also apply the copy-protection switch-on key from
        /// the activation settings.
        /// </summary>
        private const int UNLOCK_KEY_CODE_TYPE = 1;
        /// <summary>
        /// Helper executable looked for next to this assembly. When it is absent, SendMailMessage
        /// falls back to starting a mailto link.
        /// </summary>
        private const string E_MAIL_SENDER_APPLICATION = "FogEmailSender.exe";

        #endregion

        #region Fields

        protected IObrerexLicenseProtector m_licenseProtector;
        protected ProductActivationSettings m_activationSettings;

        /// <summary>
        /// Status of the last OpenLicenseFile call. Only lpLicencePassed counts as opened. The same
        /// value is handed to forbidding tokens and to the viewer error message.
        /// </summary>
        private LicenseProtectorStatus m_licenseFileOpeningResult;

        /// <summary>
        /// Indexed by module type in LocateModuleDescription. It is not assigned in this class, so
        /// it must be set before any module lookup or request.
        /// </summary>
        protected LicenseModuleCollection m_modules;

        #endregion

        #region Private methods

        /// <summary>
        /// Demo mode or any other status at opening time counts as not opened.
        /// </summary>
        protected bool IsOpenedSuccessfully => m_licenseFileOpeningResult == LicenseProtectorStatus.lpLicencePassed;

        #endregion

        #region Concrete derived implementation depended protected methods

        protected BaseIndividualLicenseChecker()
        {
            m_licenseProtector = new FogLicenseProtector();
            // The factory receives this checker, so every token it creates refers back here.
            TokenFactory = new LicenseTokenFactory(this);
        }

        /// <summary>
        /// Must be called before requests. The activation settings are built before the file is
        /// opened. If the keyholder yields no read key, the LicenseException from
        /// PrepareLicenseReadingParameters propagates out of here.
        /// </summary>
        public virtual void Initialize(LicenseLanguage language, string licenseFilePath)
        {
            SetLicensingGuiLanguage(language);

            m_licenseProtector.KeepTrackOfTampering = false;
            
            m_activationSettings = ConstructActivationSettings();

            SetAndOpenLicenseFile(licenseFilePath);
        }

        public void ChangeLicenseFile(string licenseFilePath)
        {
            // Every protector session is ended before the new file is opened. The new opening
            // status then replaces the old one.
            TerminateAllLicenseSession();
            SetAndOpenLicenseFile(licenseFilePath);
        }

        protected LicenseTokenFactory TokenFactory { get; private set; }

        private void SetAndOpenLicenseFile(string licenseFilePath)
        {
            LicenseFilePath = licenseFilePath;
            m_licenseFileOpeningResult = OpenLicenseFile();
        }

        #region ILicenseChecker Members

        /// <summary>
        /// Never throws for request failures. A LicenseException message becomes the forbidding
        /// token's description. Any other exception, including one from the derived
        /// RequestValidModuleLicenseUnsafe, gets the general error text prefixed.
        /// </summary>
        public ILicenseToken RequestDisposableLicense(LicenseModuleType moduleType)
        {
            try
            {
                return RequestLicenseUnsafe(moduleType);
            }
            catch (LicenseException exc)
            {
                return TokenFactory.CreateForbiddingToken(new LicenseTokenDefinition(moduleType){Description = exc.Message});
            }
            catch (Exception exc)
            {
                return TokenFactory.CreateForbiddingToken(new LicenseTokenDefinition(moduleType){Description = Resources.GENERAL_ERROR_REQUESTING_LICENSE + exc.Message});
            }
        }

        private ILicenseToken RequestLicenseUnsafe(LicenseModuleType moduleType)
        {
            var invalidModuleType = IsInvalidModuleType(moduleType);
            // For an unknown module type the stored opening status is still what goes into the
            // token.
            if (!IsOpenedSuccessfully || invalidModuleType)
            {
                return TokenFactory.CreateForbiddingToken(new LicenseTokenDefinition(moduleType),
                    m_licenseFileOpeningResult);
            }

            return RequestValidModuleLicenseUnsafe(moduleType);
        }

        protected abstract ILicenseToken RequestValidModuleLicenseUnsafe(LicenseModuleType moduleType);

        /// <summary>
        /// Checks run in a fixed order, and the first one that fails decides the token. 1)
        /// Protector status must be passed or demo. 2) A time-limited module must not be on a
        /// tampered license. 3) A yes/no module must not be "No". 4) A concurrent module is marked
        /// network and tracked. 5) A demo status or a failed path check gives a demo token;
        /// otherwise the module is allowed. Example: a concurrent module validating as
        /// lpLicenceDemoMode yields a demo token with NetworkConcurrent location and tracking on.
        /// </summary>
        protected ILicenseToken ValidateModuleForLicensedApplication(LicenseModuleType moduleType, string moduleName)
        {
            var licenseStatus = m_licenseProtector.Validate(moduleName);
            var tokenDefinition = new LicenseTokenDefinition(moduleType, moduleName)
            {
                LicenseLocation = LicenseLocation.Local,
            };

            if (licenseStatus != LicenseProtectorStatus.lpLicencePassed && licenseStatus != LicenseProtectorStatus.lpLicenceDemoMode)
            {
                // The early forbidding tokens use a fresh definition without the module name.
                return TokenFactory.CreateForbiddingToken(new LicenseTokenDefinition(moduleType), licenseStatus);
            }

            if (IsModuleTimeLimited(moduleName) && IsLicenseTempered())
            {
                return TokenFactory.CreateForbiddingToken(new LicenseTokenDefinition(moduleType), LicenseProtectorStatus.lpLicTampered);
            }

            var moduleTypeValue = GetModuleTypeValue(moduleName);
            if (moduleTypeValue == YES_NO_MODULE_TYPE_STRING)
            {
                if (m_licenseProtector.ValidateYes(moduleName) == LicenseProtectorStatus.lpModuleIsNo)
                {
                    tokenDefinition.Description = Resources.MODULE_IS_NOT_ACCESSIBLE;
                    return TokenFactory.CreateForbiddingToken(tokenDefinition);
                }
            }
            else if (moduleTypeValue == CONCURRENT_MODULE_TYPE_STRING)
            {
                tokenDefinition.LicenseLocation = LicenseLocation.NetworkConcurrent;
                tokenDefinition.KeepTrackOfThisLicense = true;
            }

            if (licenseStatus == LicenseProtectorStatus.lpLicenceDemoMode || !CheckLicencePath())
            {
                return TokenFactory.CreateDemoToken(tokenDefinition);
            }

            return TokenFactory.CreateAllowedToken(tokenDefinition);
        }

        /// <summary>
        /// Hook for derived checkers. Returning false downgrades an otherwise allowed module to a
        /// demo token.
        /// </summary>
        protected virtual bool CheckLicencePath()
        {
            return true;
        }

        /// <summary>
        /// Return true if module is allowed, and false if disabled
        /// </summary>
        public bool CheckSingleModule(string moduleName)
        {
            // Unlike ValidateModuleForLicensedApplication, demo mode counts as disabled here.
            return m_licenseProtector.Validate(moduleName) == LicenseProtectorStatus.lpLicencePassed;
        }

        /// <summary>
        /// Throws for any non-concurrent module. The module value is parsed as the seat count: "5"
        /// gives 5, and an unparsable value leaves 0.
        /// </summary>
        protected int GetConcurrentLicensesCount(LicenseModuleType moduleType, string moduleName)
        {
            if (GetModuleTypeValue(moduleName) != CONCURRENT_MODULE_TYPE_STRING)
            {
                throw new LicenseException("This method is applicable to concurrent licenses only");
            }

            var concurrentCount = 0;
            int.TryParse(GetModuleValue(moduleName), out concurrentCount);

            return concurrentCount;
        }

        protected bool IsLicenseTempered()
        {
            return m_licenseProtector.IsLicenceTampered;
        }

        protected bool IsModuleTimeLimited(string moduleName)
        {
            return m_licenseProtector.IsTimeLimited(moduleName);
        }

        protected LicenseProtectorStatus OpenLicenseFile()
        {
            var readingParameters = PrepareLicenseReadingParameters();
            return PrepareLicenseFileForReading(readingParameters);
        }

        private LicenseProtectorStatus PrepareLicenseFileForReading(LicenseFileReadingParameters readingParameters)
        {
            // The read key goes from SecureString to an unmanaged BSTR and then to a managed
            // string for PrepareAdvanced. The BSTR is zeroed and freed afterwards.
            var ptrReadKey = readingParameters.CreatePointerToReadKey();
            var temporaryReadKey = Marshal.PtrToStringBSTR(ptrReadKey);
            var status = m_licenseProtector.PrepareAdvanced(readingParameters.FilePath, temporaryReadKey);
            readingParameters.ReleasePointerToReadKey(ptrReadKey);

            return status;
        }

        /// <summary>
        /// The keyholder fills ReadKey through IKeyConcerned.ApplyKey. A null or empty key leaves
        /// ReadKey null, which makes this throw.
        /// </summary>
        public LicenseFileReadingParameters PrepareLicenseReadingParameters()
        {
            var readingParameters = new LicenseFileReadingParameters() { FilePath = LicenseFilePath };
            CreateKeyholder().ApplyKey(readingParameters);
            if (readingParameters.ReadKey == null || readingParameters.ReadKey.Length == 0)
            {
                throw new LicenseException(Resources.READ_KEY_IS_NOT_AVAILABLE);
            }
            return readingParameters;
        }

        /// <summary>
        /// Product and activation data built by derived classes. It is also used as a key target,
        /// which stores the copy-protection switch-on key.
        /// </summary>
        protected class ProductActivationSettings : IKeyConcerned, IProductActivationSettings
        {
            public string ProductName { get; set; }
            public string ManufacturerName { get; set; }
            public string ActivationEmailAddress { get; set; }
            public string ActivationEmailSubject { get; set; }
            public string ActivationEmailAdditionalText { get; set; }
            public RegistrationType DefaultRegistrationType { get; set; }
            public RegistrationType[] SupportedRegistrationTypes { get; set; }
            public string WebShopUrl { get; set; }
            public string WebHelpUrl { get; set; }
            public string CompanyLogoFilePath { get; set; }
            public SecureString CopyProtectionSwitchOnKey { get; set; }

            public bool HasCopyProtectionOnKey
            {
                get
                {
                    // True only when a switch-on key with at least one character is stored.
                    return CopyProtectionSwitchOnKey != null && CopyProtectionSwitchOnKey.Length > 0;
                }
            }

            public bool CanUseOnlineActivation => SupportedRegistrationTypes != null &&
                                                  SupportedRegistrationTypes.Contains(RegistrationType.Online);

            public bool CanUseEmailActivation => SupportedRegistrationTypes != null &&
                                                 SupportedRegistrationTypes.Contains(RegistrationType.Email);

            /// <summary>
            /// Maps the default registration type to a numeric code: Email gives 1 and Online gives
            /// 0. Any other type throws with the invalid-activation text.
            /// </summary>
            public int GetDefaultActivationCode()
            {
                if (DefaultRegistrationType == RegistrationType.Email)
                {
                    return 1;
                }

                if (DefaultRegistrationType == RegistrationType.Online)
                {
                    return 0;
                }

                throw new Exception(Resources.INVALID_ACTIVATION_TYPE);
            }

            #region IKeyConcerned Members

            public void ApplyKey(string key)
            {
                // A null or empty key clears any stored key instead of keeping an empty
                // SecureString.
                if (string.IsNullOrEmpty(key))
                {
                    CopyProtectionSwitchOnKey = null; 
                    return;
                }
                CopyProtectionSwitchOnKey = new SecureString();
                foreach (var c in key)
                {
                    CopyProtectionSwitchOnKey.AppendChar(c);
                }
            }

            #endregion
        }

        /// <summary>
        /// Carries the license file path and read key into PrepareLicenseFileForReading.
        /// </summary>
        public class LicenseFileReadingParameters : IKeyConcerned
        {
            public string FilePath { get; set; }

            public SecureString ReadKey { get; set; }

            /// <summary>
            /// Every pointer returned here must go back through ReleasePointerToReadKey, which
            /// zeroes the BSTR before freeing it.
            /// </summary>
            public IntPtr CreatePointerToReadKey()
            {
                return Marshal.SecureStringToBSTR(ReadKey);
            }
            public void ReleasePointerToReadKey(IntPtr ptrReadKey)
            {
                Marshal.ZeroFreeBSTR(ptrReadKey);                
            }

            #region IKeyConcerned Members

            public void ApplyKey(string key)
            {
                if (string.IsNullOrEmpty(key))
                {
                    ReadKey = null;
                    return;
                }

                ReadKey = new SecureString();
                foreach (var c in key)
                {
                    ReadKey.AppendChar(c);
                }
            }

            #endregion
        }

        protected abstract IKeyholder CreateKeyholder();

        #region Abstract methods

        /// <summary>
        /// Called in Initialize and again in every activation request, so each request reads a
        /// freshly built settings object.
        /// </summary>
        protected abstract ProductActivationSettings ConstructActivationSettings();

        #endregion

        #endregion

        protected abstract string MainModuleName { get; }

        public string DecodeStandardReturnCode(LicenseProtectorStatus resultCode)
        {
            return m_licenseProtector.GetErrorMessage(resultCode);
        }

        protected LicenseModule LocateAndValidateModuleDescription(LicenseModuleType moduleType)
        {
            // Throws MODULE_IS_NOT_SUPPORTED instead of returning null.
            var moduleDescription = LocateModuleDescription(moduleType);

            if (moduleDescription == null)
            {
                throw new LicenseException(Resources.MODULE_IS_NOT_SUPPORTED);
            }

            return moduleDescription;
        }

        /// <summary>
        /// HandlesModuleType and IsInvalidModuleType both go through this, so an override changes
        /// all three.
        /// </summary>
        protected virtual LicenseModule LocateModuleDescription(LicenseModuleType moduleType)
        {
            return m_modules[moduleType];
        }

        protected bool IsInvalidModuleType(LicenseModuleType moduleType)
        {
            return LocateModuleDescription(moduleType) == null;
        }

        protected bool IsTokenValid(ILicenseToken token)
        {
            return token != null && token.Allowed;
        }

        #endregion

        #region IIndividualLicenseChecker Members

        public string LicenseFilePath { get; protected set; }

        public virtual CultureInfo[] AdditionalCultures => new CultureInfo[0];

        public virtual bool IsTrainingVersion => false;

        /// <summary>
        /// Releases the token's own module if it is concurrent, then any constituting modules of a
        /// dependency token. Every exception is swallowed, including the one from a null token.
        /// </summary>
        public virtual void StopLicense(ILicenseToken token)
        {
            try
            {
                ReleaseModuleIfConcurrent(token.InternalModuleName);
                ReleaseAdditionalDependencies(token);
            }
            catch
            {
            }
        }

        private void ReleaseModuleIfConcurrent(string moduleName)
        {
            // Null or empty names are skipped, and only concurrent modules have their usage
            // stopped.
            if (string.IsNullOrEmpty(moduleName))
            {
                return;
            }

            if (GetModuleTypeValue(moduleName) == CONCURRENT_MODULE_TYPE_STRING)
            {
                m_licenseProtector.StopConcurrentUsage(moduleName);
            }
        }

        private void ReleaseAdditionalDependencies(ILicenseToken token)
        {
            var dependedToken = token as ILicenseTokenDependencies;
            if (dependedToken != null)
            {
                foreach (var moduleName in dependedToken.ConstitutingModuleNames)
                {
                    ReleaseModuleIfConcurrent(moduleName);
                }
            }
        }

        public void TerminateAllLicenseSession()
        {
            m_licenseProtector.TerminateAllLicenseSession();
        }

        public virtual void ShowLicenseViewer(IWin32Window parentWindow)
        {
            // The viewer is refused while the file is not open, with the opening status decoded as
            // the message.
            if (!IsOpenedSuccessfully)
            {
                throw new LicenseException(DecodeStandardReturnCode(m_licenseFileOpeningResult));
            }

            var result = m_licenseProtector.ShowLicenseViewer();

            if (result != LicenseProtectorStatus.lpLicencePassed)
            {
                throw new LicenseException(DecodeStandardReturnCode(result));
            }
        }

        #endregion

        #region ILicenseActivator Members

        /// <summary>
        /// Any protector failure is wrapped in a LicenseException that keeps the original as its
        /// inner exception.
        /// </summary>
        public bool IsKeyValid(string activationKey)
        {
            try
            {
                return m_licenseProtector.IsKeyValid(activationKey);
            }
            catch (Exception exc)
            {
                throw new LicenseException(Resources.CANT_VALIDATE_KEY, exc);
            }
        }

        public void ApplyKey(string activationKey)
        {
            // Keys the protector says must be hidden are applied invisibly; all others go through
            // ApplyActivationKey.
            var status = m_licenseProtector.IsKeyMustBeHidden(activationKey)
                ? m_licenseProtector.ApplyInvisibleKey(activationKey)
                : m_licenseProtector.ApplyActivationKey(activationKey);
                
            switch (status)
            {
                case LicenseProtectorStatus.lpLicencePassed:
                // A key that was already used is accepted like a passed one. Every other status
                // throws with its decoded text.
                case LicenseProtectorStatus.lpKeyAlreadyUsed:
                    if (m_licenseProtector.GetKeyType(activationKey) == UNLOCK_KEY_CODE_TYPE)
                    {
                        var ptrCpKey = IntPtr.Zero;
                        // A null or empty switch-on key leaves the pointer at zero, so nothing
                        // extra is applied or freed. The result of the invisible apply is ignored.
                        if (m_activationSettings.CopyProtectionSwitchOnKey != null &&
                            m_activationSettings.CopyProtectionSwitchOnKey.Length > 0)
                        {
                            ptrCpKey = Marshal.SecureStringToBSTR(m_activationSettings.CopyProtectionSwitchOnKey);
                        }
                        if (ptrCpKey != IntPtr.Zero)
                        {
                            m_licenseProtector.ApplyInvisibleKey(Marshal.PtrToStringBSTR(ptrCpKey));
                        }
                        if (ptrCpKey != IntPtr.Zero) Marshal.ZeroFreeBSTR(ptrCpKey);
                    }
                    break;
                default:
                    throw new LicenseException(DecodeStandardReturnCode(status));
            }
        }

        public void RequestActivation(IActivationParameters activationParameters)
        {
            RequestActivationByInternalName(activationParameters, MainModuleName);
        }

        public void RequestModuleActivation(LicenseModuleType moduleType, IActivationParameters activationParameters)
        {
            var moduleDescription = LocateAndValidateModuleDescription(moduleType);
            RequestActivationByInternalName(activationParameters, moduleDescription.InternalModuleName);
        }

        /// <summary>
        /// Builds a plain-text email. It holds a header with the project and current time, the
        /// user's name, serial and email, twelve installation codes, additional text, the project
        /// and module line, a user info placeholder and the protector's automatic activation block.
        /// The email is then shown in a preview dialog or sent.
        /// </summary>
        private void RequestActivationByInternalName(
            IActivationParameters activationParameters,
            string internalModuleName)
        {
            var settings = ConstructActivationSettings();
            var mailBodyBuilder = new StringBuilder();
            
            #region Construct e-mail body
            
            mailBodyBuilder
                .AppendFormat(Resources.ACTIVATION_REQUEST_HEADER_TEMPLATE, ProjectName, DateTime.Now.ToString("G"))
                .AppendLine();
            mailBodyBuilder
                .AppendLine(Resources.ACTIVATION_PLEASE_DONT_CHANGE_INFO);
            mailBodyBuilder
                .AppendLine(Resources.ACTIVATION_NAME + activationParameters.UserName);
            mailBodyBuilder
                .AppendLine(Resources.ACTIVATION_SERIAL_NUMBER + activationParameters.SerialNumber);
            mailBodyBuilder
                .AppendLine(Resources.ACTIVATION_EMAIL_ADDRESS + activationParameters.UserEmail);
            mailBodyBuilder
                .AppendLine(Resources.ACTIVATION_INST_CODES);
            
            // Codes are numbered two digits wide, for example "03: " followed by the protector's
            // code for index 3.
            for (var i = 1; i <= 12; i++)
            {
                mailBodyBuilder
                    .AppendFormat("{0:D2}: {1}", i, m_licenseProtector.GetInstallationCode(i))
                    .AppendLine();
            }
            
            mailBodyBuilder.AppendLine();
            mailBodyBuilder.AppendLine(settings.ActivationEmailAdditionalText).AppendLine();
            
            mailBodyBuilder
                .AppendFormat(Resources.ACTIVATION_PROJECT_TEMPLATE, ProjectName, internalModuleName)
                .AppendLine();
            mailBodyBuilder
                .AppendLine(Resources.ACTIVATION_USER_INFO_HEADER)
                .AppendLine(Resources.ACTIVATION_USER_INFO_PLACEHOLDER)
                .AppendLine();
            mailBodyBuilder.AppendLine(Resources.ACTIVATION_AUTOMATIC_BLOCK_HEADER).AppendLine();
            
            var block = m_licenseProtector.GetMailActivatorBlock(activationParameters, ProjectName, internalModuleName);
            mailBodyBuilder.AppendLine(block);
            
            #endregion
            
            var body = mailBodyBuilder.ToString();
            var subject = settings.ActivationEmailSubject;

            if (activationParameters.OpenInPreview)
            {
                PreviewMailMessage(settings.ActivationEmailAddress, subject, body, activationParameters.ParentWindow);
            }
            else
            {
                SendMailMessage(settings.ActivationEmailAddress, subject, body);
            }
        }

        private void PreviewMailMessage(string toAddress, string subject, string messageBody, IWin32Window parent)
        {
            using (var dlg = new EmailPreviewDialog())
            {
                dlg.MailTo = toAddress;
                dlg.Subject = subject;
                dlg.Message = messageBody;
                dlg.ShowDialog(parent);
            }
        }

        private void SendMailMessage(string toAddress, string subject, string messageBody)
        {
            // Line breaks become the URL escape for CR LF, so the body survives as a single
            // argument or URL.
            messageBody = messageBody.Replace(Environment.NewLine, "%0D%0A");

            string startPath = GetType().Assembly.Location;
            startPath = System.IO.Path.GetDirectoryName(startPath);
            string sendEmailPath = System.IO.Path.Combine(startPath, E_MAIL_SENDER_APPLICATION);

            if (!System.IO.File.Exists(sendEmailPath))
            {
                var mailBuilder = new StringBuilder();
                // Subject and body are concatenated as they are, apart from the newline escaping
                // above. A null subject becomes empty.
                mailBuilder.Append("mailto:" + toAddress);
                mailBuilder.Append("?subject=" + subject);
                mailBuilder.Append("&body=" + messageBody);

                Process.Start(mailBuilder.ToString());                
            }
            else
            {
                // Double quotes are backslash-escaped so that subject and body each stay one
                // quoted argument. The address is passed unquoted.
                var quotedSubject = (subject ?? string.Empty).Replace("\"", "\\\"");
                var quotedBody = messageBody.Replace("\"", "\\\"");

                Process process = new Process
                {
                    StartInfo =
                    {
                        FileName = sendEmailPath,
                        Arguments = string.Format("{0} \"{1}\" \"{2}\"", toAddress, quotedSubject, quotedBody),
                        UseShellExecute = true,
                        RedirectStandardOutput = false
                    }
                };
                process.Start();
                // The process is started and disposed without waiting for it to finish.
                process.Dispose();
            }
        }
        #endregion

        #region ILicenseChecker Members

        public bool HandlesModuleType(LicenseModuleType moduleType)
        {
            return LocateModuleDescription(moduleType) != null;
        }

        public virtual void SetLicensingGuiLanguage(LicenseLanguage language)
        {
            m_licenseProtector.SetLicensingGuiLanguage(language);
        }

        #endregion

        public string UserName
        {
            get { return m_licenseProtector.UserName; }
            set { m_licenseProtector.UserName = value; }
        }

        protected abstract string ProjectName { get; }

        protected string GetModuleTypeValue(string moduleName)
        {
            return m_licenseProtector.GetModuleTypeValue(moduleName);
        }

        protected string GetModuleValue(string moduleName)
        {
            return m_licenseProtector.GetModuleValue(moduleName);
        }
        public string GetSerialNumber()
        {
            return m_licenseProtector.GetSerialNumber(MainModuleName);
        }

        protected bool IsModuleExist(string moduleName)
        {
            return m_licenseProtector.IsModuleExist(moduleName);
        }

        /// <summary>
        /// Returns the protector's user name unless a derived class overrides it.
        /// </summary>
        public virtual string GetLicenseVersion()
        {
            return m_licenseProtector.UserName;
        }
    }
}
