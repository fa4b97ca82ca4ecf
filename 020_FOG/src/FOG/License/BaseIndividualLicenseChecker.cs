/*
 * Implements the shared license-checking flow for one license file on top of an
 * IFogLicenseProtector. Initialize sets the GUI language, builds activation settings from the
 * subclass, applies GUI defaults and only then opens the file with a read key supplied by the
 * subclass's keyholder. RequestDisposableLicense turns exceptions into forbidding tokens. It
 * rejects requests when the file failed to open or the module type is unknown, and otherwise
 * defers to the subclass, which has ValidateModuleForLicensedApplication as a helper. Stopping a
 * token releases concurrent usage of its module and any constituting modules. Activation requests
 * become a plain-text mail that is previewed or handed to a mail sender.
 */
using System;
using System.Linq;
using System.Text;
using FOG.Interfaces;
using FOGMainExtensionLib;
using LicProtectorEasyGo;
using System.Security;
using FOG.License.Checkers;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;

namespace FOG.License {
    public abstract class BaseIndividualLicenseChecker : IIndividualLicenseChecker {
        /// <summary>
        /// Module type codes as returned by GetModuleTypeValue: "Y" marks yes/no modules checked
        /// with ValidateYes, "R" marks concurrent modules that get tracked and are released in
        /// StopLicense.
        /// </summary>
        private const string YES_NO_MODULE_TYPE_STRING = "Y";
        private const string CONCURRENT_MODULE_TYPE_STRING = "R";
        /// <summary>
        /// Compared with GetKeyType in ApplyKey; only keys of this type cause the copy-protection
        /// switch-on key to be applied as well.
        /// </summary>
        private const int UNLOCK_KEY_CODE_TYPE = 1;

        /// <summary>
        /// Helper executable looked up next to this assembly; when it is absent, SendMailMessage
        /// falls back to a mailto: link.
        /// </summary>
        private const string E_MAIL_SENDER_APPLICATION = "FogEmailSender.exe";

        /// <summary>
        /// Assigned by SetAndOpenLicenseFile just before opening, even if opening then fails;
        /// MultilocationLicenseChecker compares it with the locator's path to decide whether to
        /// reinitialize.
        /// </summary>
        public string LicenseFilePath { get; protected set; }

        #region "LicenseFile and Modules"

        /// <summary>
        /// Every license operation in this class goes through this protector; SetProtectorForTest
        /// can replace it.
        /// </summary>
        protected IFogLicenseProtector m_licenseProtector;
        /// <summary>
        /// Built by the subclass during Initialize; ApplyKey reads its copy-protection key, so
        /// ApplyKey depends on Initialize having run.
        /// </summary>
        protected ProductActivationSettings m_activationSettings;
        /// <summary>
        /// Status of the last OpenLicenseFile call; any non-zero value makes token requests
        /// forbidding and ShowLicenseViewer throw.
        /// </summary>
        protected LPStatusEasyGo270 m_licenseFileOpeningResult;
        /// <summary>
        /// Only read here, through its indexer in LocateModuleDescription; a null result is treated
        /// as an unsupported module type.
        /// </summary>
        protected LicenseModuleCollection m_modules;

        /// <summary>
        /// Produces allowed, demo and forbidding tokens tied to this checker; created once in the
        /// constructor.
        /// </summary>
        internal FOG.License.Checkers.LicenseTokenFactory TokenFactory { get; private set; }
        #endregion

        #region "Protected methods"

        /// <summary>
        /// Each instance gets its own protector and token factory; the location cannot change
        /// afterwards because its setter is private.
        /// </summary>
        protected BaseIndividualLicenseChecker(LicenseLocation location) {
            LicenseLocation = location;
            m_licenseProtector = new FogLicenseProtector();
            TokenFactory = new FOG.License.Checkers.LicenseTokenFactory(this);
        }

        /// <summary>
        /// Falls back to LicenseLocation.Unspecified.
        /// </summary>
        protected BaseIndividualLicenseChecker() : this(LicenseLocation.Unspecified) { }

        /// <summary>
        /// Operations use whatever protector is set at call time, so replacing it before Initialize
        /// makes the file open through the replacement.
        /// </summary>
        internal void SetProtectorForTest(IFogLicenseProtector licenseProtector) {
            m_licenseProtector = licenseProtector;
        }
        
        /// <summary>
        /// Releases concurrent usage held by the token's own module, then by any constituting
        /// modules; exceptions are swallowed, so a failure in the first step also skips the second.
        /// </summary>
        internal virtual void StopLicense(ILicenseToken token) {
            try {
                ReleaseModuleIfConcurrent(token.InternalModuleName);
                ReleaseAdditionalDependencies(token);
            } catch {
            }

        }

        /// <summary>
        /// Reached from RequestLicenseUnsafe only after the file opened with status zero and the
        /// module type resolved to a description; exceptions from here become forbidding tokens in
        /// RequestDisposableLicense.
        /// </summary>
        protected abstract ILicenseToken RequestValidModuleLicenseUnsafe(LicenseModuleType moduleType);

        

        /// <summary>
        /// Any status other than no-error or DEMO_STATUS forbids with that status; a time-limited
        /// module on a tampered license forbids with LICENSE_TAMPERED_STATUS; a yes/no module
        /// failing ValidateYes is forbidden as not accessible. The rest becomes a demo token when
        /// the first status was DEMO_STATUS, else an allowed token.
        /// </summary>
        protected ILicenseToken ValidateModuleForLicensedApplication(LicenseModuleType moduleType, string moduleName) {
            const int DEMO_STATUS = 1;
            const int MODULE_HAS_NO_MATCHING_FUNCTIONAL_STATUS = 3;
            const int LICENSE_TAMPERED_STATUS = 16383;

            LPStatusEasyGo270 validationStatus = m_licenseProtector.Validate(moduleName);
            // Starts as local single-use; the concurrent branch below overrides the location and
            // turns on tracking.
            LicenseTokenDefinition success = new LicenseTokenDefinition(moduleType, moduleName) {
                LicenseLocation = LicenseLocation.LocalSingleUse
            };
            
            if ( (validationStatus != LPStatusEasyGo270.LPStatusEasyGo270_NoError)
                && (validationStatus != (LPStatusEasyGo270)DEMO_STATUS) ) {
                // Unlike the success path, this definition carries no module name, so StopLicense
                // has nothing to release for it.
                return TokenFactory.CreateForbiddingToken(new LicenseTokenDefinition(moduleType), validationStatus);
            }
            //we need to check if it is demo
            bool isDemo = (validationStatus == (LPStatusEasyGo270)DEMO_STATUS);

            // Tampering is checked only for time-limited modules.
            if (IsModuleTimeLimited(moduleName)) {
                if (IsLicenseTempered()) {
                    return TokenFactory.CreateForbiddingToken(new LicenseTokenDefinition(moduleType), (LPStatusEasyGo270)LICENSE_TAMPERED_STATUS);
                }
            }
            
            string moduleTypeValue = GetModuleTypeValue(moduleName);
            // Type codes other than "Y" and "R" skip both branches and keep the local single-use
            // location.
            if ( moduleTypeValue == YES_NO_MODULE_TYPE_STRING ) {
                if ( m_licenseProtector.ValidateYes(moduleName) == (LPStatusEasyGo270)MODULE_HAS_NO_MATCHING_FUNCTIONAL_STATUS) {
                    success.Description = Properties.Resources.MODULE_IS_NOT_ACCESSIBLE;
                    return TokenFactory.CreateForbiddingToken(success);
                }
            }
            else if (moduleTypeValue == CONCURRENT_MODULE_TYPE_STRING) {
                // Tracking lets StopLicense later stop concurrent usage through
                // ReleaseModuleIfConcurrent.
                success.LicenseLocation = LicenseLocation.NetworkConcurrent;
                success.KeepTrackOfThisLicense = true;
            }

            // Demo is decided after the module-type checks, so an inaccessible yes/no module in
            // demo mode is still forbidden.
            if (isDemo) {
                return TokenFactory.CreateDemoToken(success);
            }

            return TokenFactory.CreateAllowedToken(success);
        }

        /// <summary>
        /// Reads a concurrent module's value as a count, e.g. "5" gives 5; a non-numeric or null
        /// value gives 0 because TryParse sets the out value to zero on failure. Throws
        /// LicenseException for any non-concurrent module.
        /// </summary>
        protected int GetConcurrentLicensesCount(LicenseModuleType moduleType, string moduleName) {
            string moduleTypeValue = GetModuleTypeValue(moduleName);
            if (moduleTypeValue != CONCURRENT_MODULE_TYPE_STRING) {
                //this method makes no sense outside concurrent module constraints
                throw new LicenseException("This method is applicable to concurrent licenses only");
            }

            string moduleValue = GetModuleValue(moduleName);
            Int32.TryParse(moduleValue, out int concurrentLicensesCount);

            return concurrentLicensesCount;            
        }

        protected bool IsLicenseTempered() {
            return m_licenseProtector.IsLicenceTampered;
        }

        protected bool IsModuleTimeLimited(string moduleName) {
            return m_licenseProtector.IsTimeLimited(moduleName);
        }


        /// <summary>
        /// Throws LicenseException when no read key is available, but a file the protector cannot
        /// prepare is reported only through the returned status.
        /// </summary>
        protected LPStatusEasyGo270 OpenLicenseFile() {
            LicenseFileReadingParameters readingParameters = PrepareLicenseReadingParameters();
            return PrepareLicenseFileForReading(readingParameters);
        }

        LPStatusEasyGo270 PrepareLicenseFileForReading(LicenseFileReadingParameters readingParameters) {
            // The key exists as a BSTR only across the prepare call and is zeroed and freed once
            // the call returns.
            IntPtr ptrReadKey = readingParameters.CreatePointerToReadKey();


            LPStatusEasyGo270 status;

            // AdvancedReading selects PrepareAdvanced over Prepare; both receive the same path and
            // key.
            if (readingParameters.AdvancedReading) {
                status = m_licenseProtector.PrepareAdvanced(readingParameters.FilePath,
                    System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptrReadKey));
            } else {
                status = m_licenseProtector.Prepare(readingParameters.FilePath, 
                    System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptrReadKey));
            }

            readingParameters.ReleasePointerToReadKey(ptrReadKey);

            return status;
        }

        /// <summary>
        /// Holds what is needed to open a license file; the keyholder pushes the read key in
        /// through IKeyConcerned.ApplyKey.
        /// </summary>
        internal class LicenseFileReadingParameters : IKeyConcerned {
            public string FilePath { get; set; }
            public SecureString ReadKey { get; set; }
            public bool AdvancedReading { get; set; }

            /// <summary>
            /// Each pointer from here has to go to ReleasePointerToReadKey, which zeroes the BSTR
            /// before freeing it.
            /// </summary>
            public IntPtr CreatePointerToReadKey() {
                return System.Runtime.InteropServices.Marshal.SecureStringToBSTR(ReadKey);
            }
            public void ReleasePointerToReadKey(IntPtr ptrReadKey) {
                System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(ptrReadKey);
            }

            #region IKeyConcerned Members

            /// <summary>
            /// A null or empty key clears ReadKey, which makes PrepareLicenseReadingParameters
            /// throw; otherwise the key is copied char by char into a new SecureString.
            /// </summary>
            public void ApplyKey(string key) {
                if (String.IsNullOrEmpty(key)) {
                    ReadKey = null;
                } else {
                    ReadKey = new SecureString();
                    foreach (char symbol in key) {
                        ReadKey.AppendChar(symbol);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Copies AdvancedReading and LicenseFilePath from the checker, lets the subclass's
        /// keyholder supply the read key, and rejects a null or zero-length key.
        /// HeMultilocationLicenseChecker also calls it to obtain the key for the license assistant.
        /// </summary>
        internal LicenseFileReadingParameters PrepareLicenseReadingParameters() {   
            LicenseFileReadingParameters readingParameters = new LicenseFileReadingParameters() {
                AdvancedReading = this.AdvancedReading,
                FilePath = this.LicenseFilePath,
            };

            IKeyholder readKey = CreateKeyholder();
            readKey.ApplyKey(readingParameters);

            if (readingParameters.ReadKey == null || readingParameters.ReadKey.Length == 0) {
                throw new LicenseException(Properties.Resources.READ_KEY_IS_NOT_AVAILABLE);
            }

            return readingParameters;
        }


        /// <summary>
        /// Turns a protector status into message text, used for the LicenseException messages in
        /// this class.
        /// </summary>
        public string DecodeStandardReturnCode(LPStatusEasyGo270 resultCode) {
            return m_licenseProtector.GetErrorMessage(resultCode);            
        }
        /// <summary>
        /// Fetches a module description that links module name and module type, and performs basic validation.
        /// </summary>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        /// <exception cref="LicenseException">No module definition was found for the given moduleType</exception>
        protected LicenseModule LocateAndValidateModuleDescription(LicenseModuleType moduleType) {
            LicenseModule module = LocateModuleDescription(moduleType);
            if (module == null) {
                throw new LicenseException(Properties.Resources.MODULE_IS_NOT_SUPPORTED);
            }
            return module;
        }

        /// <summary>
        /// Retrieves a module definition that contains module name and module type.
        /// 
        /// In order to discover a module name, or to know whether a checker is capable of checking a module, use following paradigm:
        /// - Retrieve a module from a checker by its type, and only then check license.
        /// - Otherwise, use HandlesModuleType() method only
        /// </summary>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        protected virtual LicenseModule LocateModuleDescription(LicenseModuleType moduleType) {
            // Virtual, so IsInvalidModuleType and HandlesModuleType both follow a subclass's
            // override of the lookup.
            return m_modules[moduleType];
        }

        protected bool IsInvalidModuleType(LicenseModuleType moduleType) {
            return LocateModuleDescription(moduleType) == null;
        }

        /// <summary>
        /// Null and not-allowed tokens both count as invalid.
        /// </summary>
        protected bool IsTokenValid(ILicenseToken token) {
            return (token != null) && (token.Allowed);
        }

        /// <summary>
        /// MainModuleName is used for RequestActivation and GetSerialNumber; ProjectName appears in
        /// the activation mail and the protector's activator block.
        /// </summary>
        protected abstract string MainModuleName { get; }
        protected abstract string ProjectName { get; }
        #endregion

        #region "IIndividualLicenseChecker"

        /// <summary>
        /// Opening errors are stored in m_licenseFileOpeningResult rather than thrown; only a
        /// missing read key throws here.
        /// </summary>
        public virtual void Initialize(LicenseLanguage language, string licenseFilePath) {
            SetLicensingGuiLanguage(language);
            m_licenseProtector.KeepTrackOfTampering = false;
            
            m_activationSettings = ConstructActivationSettings();

            InitializeDefaultGui(m_activationSettings);

            //when changing, it is very important to apply defaultGUI settings before opening a license file.
            //since changing of licensing GUI requires license to be prepared
            SetAndOpenLicenseFile(licenseFilePath);
        }

        /// <summary>
        /// Ends all sessions on the current file before switching, and keeps the existing language,
        /// GUI and activation settings instead of rebuilding them.
        /// </summary>
        public void ChangeLicenseFile(string licenseFilePath) {
            TerminateAllLicenseSession();
            SetAndOpenLicenseFile(licenseFilePath);
        }

        public LicenseLocation LicenseLocation { get; private set; }

        /// <summary>
        /// Read when the reading parameters are built, so it has to be set before Initialize or
        /// ChangeLicenseFile.
        /// </summary>
        protected bool AdvancedReading { get; set; }

        private void SetAndOpenLicenseFile(string licenseFilePath) {
            LicenseFilePath = licenseFilePath;
            m_licenseFileOpeningResult = OpenLicenseFile();
        }

        #region Token request

        /// <summary>
        /// Exceptions from the request become forbidding tokens: a LicenseException's message is
        /// used as the description, other exceptions get a general-error prefix before their
        /// message.
        /// </summary>
        public ILicenseToken RequestDisposableLicense(LicenseModuleType moduleType) {
            try {
                return RequestLicenseUnsafe(moduleType);
            } catch (LicenseException e) {
                LicenseTokenDefinition systemIncorrectSetup = new LicenseTokenDefinition(moduleType) {
                    Description = e.Message
                };
                return TokenFactory.CreateForbiddingToken(systemIncorrectSetup);
            } catch (Exception e) {
                LicenseTokenDefinition systemCorrupt = new LicenseTokenDefinition(moduleType) {
                    Description = Properties.Resources.GENERAL_ERROR_REQUESTING_LICENSE + e.Message
                };
                return TokenFactory.CreateForbiddingToken(systemCorrupt);
            }
        }

        private ILicenseToken RequestLicenseUnsafe(LicenseModuleType moduleType) {
            // BebrasModuleType is allowed unconditionally, before the license file or module table
            // is consulted.
            if (moduleType == LicenseModuleType.BebrasModuleType) {
                LicenseTokenDefinition definition = new LicenseTokenDefinition(moduleType) {
                    LicenseLocation = LicenseLocation.LocalSingleUse
                };

                return TokenFactory.CreateAllowedToken(definition);
            }

            bool invalidModuleType = IsInvalidModuleType(moduleType);
            // When only the module type is unknown, the status passed on is the zero opening
            // result.
            if ((m_licenseFileOpeningResult != 0) || invalidModuleType) {
                return TokenFactory.CreateForbiddingToken(new LicenseTokenDefinition(moduleType), m_licenseFileOpeningResult);        
            }

            return RequestValidModuleLicenseUnsafe(moduleType);
        }
        #endregion

        /// <summary>
        /// ChangeLicenseFile and MultilocationLicenseChecker.UpdateLicenseFile call this before
        /// switching files.
        /// </summary>
        public void TerminateAllLicenseSession() {
            m_licenseProtector.TerminateAllLicenseSession();
        }

        /// <summary>
        /// Usually this method isn't called by client.
        /// </summary>
        public virtual void ShowLicenseViewer(IWin32Window parentWindow) {
            // Throws LicenseException with the decoded message when the file did not open or the
            // viewer returns a non-zero status.
            if (m_licenseFileOpeningResult != 0) {
                throw new LicenseException(DecodeStandardReturnCode(m_licenseFileOpeningResult));
            }

            LPStatusEasyGo270 result = m_licenseProtector.ShowLicenseViewer();
            if (result != 0) {
                throw new LicenseException(DecodeStandardReturnCode(result));
            }
        }

        #region "license checking"

        public bool IsKeyValid(string activationKey) {
            try {
                return m_licenseProtector.IsKeyValid(activationKey);
            } catch (Exception e) {
                // The original exception is kept as inner exception.
                throw new LicenseException(Properties.Resources.CANT_VALIDATE_KEY, e);
            }
        }

        /// <summary>
        /// Uses the invisible-key path when the protector says the key must be hidden. No-error and
        /// AVAILABLE_FOR_REREAD both count as success; any other status throws LicenseException.
        /// For an unlock key, the switch-on key from the activation settings, if any, is applied as
        /// well, without checking its result.
        /// </summary>
        public void ApplyKey(string activationKey) {
            const int AVAILABLE_FOR_REREAD = 257; //according to doc

            bool hide = m_licenseProtector.IsKeyMustBeHidden(activationKey);

            LPStatusEasyGo270 resultCode = !hide ? 
                m_licenseProtector.ApplyActivationKey(activationKey) : 
                m_licenseProtector.ApplyInvisibleKey(activationKey);

            switch(resultCode) {
            case LPStatusEasyGo270.LPStatusEasyGo270_NoError:
            case (LPStatusEasyGo270)AVAILABLE_FOR_REREAD:
                if (m_licenseProtector.GetKeyType(activationKey) == UNLOCK_KEY_CODE_TYPE) {
                    // Stays zero when there is no switch-on key, which skips both the apply and
                    // the free below.
                    IntPtr bstrInvisibleKeyPtr = IntPtr.Zero;

                    if (m_activationSettings.CopyProtectionSwitchOnKey != null && m_activationSettings.CopyProtectionSwitchOnKey.Length > 0) {
                        bstrInvisibleKeyPtr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(m_activationSettings.CopyProtectionSwitchOnKey);
                    }

                    if (bstrInvisibleKeyPtr != IntPtr.Zero) {
                        string invisibleKey = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(bstrInvisibleKeyPtr);
                        m_licenseProtector.ApplyInvisibleKey(invisibleKey);
                    }
                    if (bstrInvisibleKeyPtr != IntPtr.Zero) {
                        System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(bstrInvisibleKeyPtr);
                    }
                }
                break;
            default:
                throw new LicenseException(DecodeStandardReturnCode(resultCode));
            }
        }
        #endregion

        #region "License activation"
        public void RequestActivation(IActivationParameters activationParameters) {
            RequestActivationByInternalName(activationParameters, MainModuleName);
        }

        public void RequestModuleActivation(LicenseModuleType moduleType, IActivationParameters activationParameters) {
            LicenseModule module = LocateAndValidateModuleDescription(moduleType);
            RequestActivationByInternalName(activationParameters, module.InternalModuleName);
        }

        void RequestActivationByInternalName(IActivationParameters activationParameters, string internalModuleName) {
            // Builds fresh settings from the subclass instead of reusing m_activationSettings.
            ProductActivationSettings activationSettings = ConstructActivationSettings();

            StringBuilder builder = new StringBuilder();
            // The header carries ProjectName and the current local time in general date format.
            builder.AppendFormat(Properties.Resources.ACTIVATION_REQUEST_HEADER_TEMPLATE, ProjectName,
                    DateTime.Now.ToString("G")).AppendLine();
            builder.AppendLine(Properties.Resources.ACTIVATION_PLEASE_DONT_CHANGE_INFO);
            builder.AppendLine(Properties.Resources.ACTIVATION_NAME + activationParameters.UserName);
            builder.AppendLine(Properties.Resources.ACTIVATION_SERIAL_NUMBER + activationParameters.SerialNumber);
            builder.AppendLine(Properties.Resources.ACTIVATION_EMAIL_ADDRESS + activationParameters.UserEmail);
            builder.AppendLine(Properties.Resources.ACTIVATION_INST_CODES);
            // Twelve installation codes numbered with two digits, e.g. code 3 becomes a line "03:
            // " followed by the code.
            for (int codeNumber = 1; codeNumber <= 12; ++codeNumber) {
                builder.AppendFormat("{0:D2}: {1}", 
                    codeNumber, 
                    m_licenseProtector.GetInstallationCode(codeNumber)).AppendLine();
            }

            builder.AppendLine();
            builder.AppendLine(activationSettings.ActivationEmailAdditionalText).AppendLine();
            builder.AppendFormat(Properties.Resources.ACTIVATION_PROJECT_TEMPLATE, ProjectName, internalModuleName).AppendLine();
            
            builder.AppendLine(Properties.Resources.ACTIVATION_USER_INFO_HEADER).AppendLine(Properties.Resources.ACTIVATION_USER_INFO_PLACEHOLDER).AppendLine();
            builder.AppendLine(Properties.Resources.ACTIVATION_AUTOMATIC_BLOCK_HEADER).AppendLine();

            // Block built by the protector from the parameters, project and module, placed at the
            // end of the body.
            String mailBody = m_licenseProtector.GetMailActivatorBlock(
                activationParameters,
                ProjectName,
                internalModuleName);

            builder.AppendLine(mailBody);

            string emailPlainTextBody = builder.ToString();

            string subject = activationSettings.ActivationEmailSubject;
            // OpenInPreview shows the text in a dialog; otherwise the mail goes to
            // SendMailMessage.
            if (activationParameters.OpenInPreview) {
                PreviewMailMessage(activationSettings.ActivationEmailAddress, subject, activationParameters.UserEmail, emailPlainTextBody, activationParameters.ParentWindow);
            } else {
                SendMailMessage(activationSettings.ActivationEmailAddress, subject, activationParameters.UserEmail, emailPlainTextBody);
            }
        }

        void PreviewMailMessage(string toAddress, string subject, string fromAddress, string messageBody, IWin32Window parent) {
            // The dialog is modal and disposed once it closes.
            using (EmailPreviewDialog previewDialog = new EmailPreviewDialog()) {
                previewDialog.MailTo = toAddress;
                previewDialog.Subject = subject;
                previewDialog.Message = messageBody;
                previewDialog.ShowDialog(parent);
            }
        }

        /// <summary>
        /// Line breaks become %0D%0A so the body fits in one mailto URL or argument. With no helper
        /// next to the assembly, a mailto: URL is opened via the shell; otherwise the helper starts
        /// with the recipient plus quoted subject and body whose quotes are backslash-escaped.
        /// </summary>
        void SendMailMessage(string toAddress, string subject, string fromAddress, string messageBody) {
            messageBody = messageBody.Replace(Environment.NewLine, "%0D%0A");

            string currentModulePath = Path.GetDirectoryName(GetType().Assembly.Location);
            string emailerPath = Path.Combine(currentModulePath, E_MAIL_SENDER_APPLICATION);

            if (!File.Exists(emailerPath)) {
                var url = new StringBuilder();
                url.Append("mailto:" + toAddress);
                url.Append("?subject=" + subject);
                url.Append("&body=" + messageBody);

                System.Diagnostics.Process.Start(url.ToString());
            } else {
                System.Diagnostics.Process sender = new System.Diagnostics.Process();
                sender.StartInfo.FileName = emailerPath;

                sender.StartInfo.Arguments = string.Format("{0} \"{1}\" \"{2}\"", toAddress,
                    (subject ?? String.Empty).Replace("\"", "\\\""),
                    messageBody.Replace("\"", "\\\""));
                sender.StartInfo.UseShellExecute = true;
                sender.StartInfo.RedirectStandardOutput = false;
                sender.Start();
                // Dispose releases only the Process object; the helper is not waited for and keeps
                // running.
                sender.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Same lookup as IsInvalidModuleType with the result inverted.
        /// </summary>
        public bool HandlesModuleType(LicenseModuleType moduleType) {
            return LocateModuleDescription(moduleType) != null;
        }

        /// <summary>
        /// The base accepts any location, so MultilocationLicenseChecker's indexer returns its
        /// checker for every location.
        /// </summary>
        public virtual bool HandlesLicenseLocation(LicenseLocation location) {
            return true;
        }

        protected void SetLicensingGuiLanguage(LicenseLanguage language) {
            m_licenseProtector.SetLicensingGuiLanguage(language);
        }

        /// <summary>
        /// Reads and writes go straight to the protector.
        /// </summary>
        public string UserName {
            get {
                return m_licenseProtector.UserName;
            }
            set {
                m_licenseProtector.UserName = value;
            }
        }

        #region "Module check"

        /// <summary>
        /// Stops concurrent usage only for modules with type code "R"; tokens without a module name
        /// return early here.
        /// </summary>
        private void ReleaseModuleIfConcurrent(string moduleName) {
            //the check is required to prevent releasing of non-concurrent tokens which don't have
            //actual module defnitions
            if (String.IsNullOrEmpty(moduleName)) {
                return;
            }

            var moduleType = GetModuleTypeValue(moduleName);
            if (moduleType == CONCURRENT_MODULE_TYPE_STRING) {
                m_licenseProtector.StopConcurrentUsage(moduleName); //the only place when module is stoped    
            }
        }

        /// <summary>
        /// Tokens implementing ILicenseTokenDependencies span several modules; each constituting
        /// module is released the same way as the token's own.
        /// </summary>
        private void ReleaseAdditionalDependencies(ILicenseToken token) {
            ILicenseTokenDependencies dependencyCarrier = token as ILicenseTokenDependencies;
            if (dependencyCarrier == null) {
                return;
            }
            foreach (string constitutingModule in dependencyCarrier.ConstitutingModuleNames) {
                ReleaseModuleIfConcurrent(constitutingModule);
            }
        }

        protected string GetModuleTypeValue(string moduleName) {
            return m_licenseProtector.GetModuleTypeValue(moduleName);            
        }

        protected string GetModuleValue(string moduleName) {
            return m_licenseProtector.GetModuleValue(moduleName);
        }

        public string GetSerialNumber() {
            return m_licenseProtector.GetSerialNumber(MainModuleName);
        }
        #endregion

        /// <summary>
        /// Built by the subclass for activation and GUI setup; the copy-protection switch-on key is
        /// pushed in through IKeyConcerned.ApplyKey and held as SecureString.
        /// </summary>
        protected class ProductActivationSettings : IKeyConcerned, IProductActivationSettings {
            #region IProductActivationSettings Members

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

            /// <summary>
            /// True only for a non-null, non-empty key; InitializeDefaultGui uses it to decide
            /// whether to pass the key.
            /// </summary>
            public bool HasCopyProtectionOnKey {
                get {
                    return CopyProtectionSwitchOnKey != null && CopyProtectionSwitchOnKey.Length > 0;
                }
            }
            /// <summary>
            /// A null SupportedRegistrationTypes array allows neither online nor email activation.
            /// </summary>
            public bool CanUseOnlineActivation {
                get {
                    return SupportedRegistrationTypes != null && SupportedRegistrationTypes.Contains(RegistrationType.Online);
                }
            }

            public bool CanUseEmailActivation {
                get {
                    return SupportedRegistrationTypes != null && SupportedRegistrationTypes.Contains(RegistrationType.Email);
                }
            }

            /// <summary>
            /// Email maps to 1 and Online to 0; any other type throws a plain Exception.
            /// </summary>
            public int GetDefaultActivationCode() {
                if (DefaultRegistrationType == RegistrationType.Email) {
                    return 1;
                }
                if (DefaultRegistrationType == RegistrationType.Online) {
                    return 0;
                }
                throw new Exception(Properties.Resources.INVALID_ACTIVATION_TYPE);
            }

            #endregion

            #region IKeyConcerned Members

            /// <summary>
            /// A null or empty key clears the switch-on key; otherwise it is copied char by char.
            /// </summary>
            public void ApplyKey(string key) {
                if (String.IsNullOrEmpty(key)) {
                    CopyProtectionSwitchOnKey = null;
                } else {
                    CopyProtectionSwitchOnKey = new SecureString();
                    foreach (char element in key) {
                        CopyProtectionSwitchOnKey.AppendChar(element);
                    }
                }
            }

            #endregion
        }

        public virtual string GetLicenseVersion() {
            return m_licenseProtector.UserName;
        }

        /// <summary>
        /// Called each time the file is opened to supply the read key through IKeyholder.ApplyKey.
        /// </summary>
        abstract protected IKeyholder CreateKeyholder();
        /// <summary>
        /// Called by Initialize and again for every activation request.
        /// </summary>
        abstract protected ProductActivationSettings ConstructActivationSettings();

        /// <summary>
        /// Passes the settings and the switch-on key, or an empty string when there is none, to the
        /// protector's GUI settings; the key's BSTR is zeroed and freed afterwards.
        /// </summary>
        protected void InitializeDefaultGui(ProductActivationSettings activationSettings) {
            m_licenseProtector.SetDefaultHelpBinding();
            IntPtr ptrHiddenKey = IntPtr.Zero;
            if (activationSettings.HasCopyProtectionOnKey) {
                ptrHiddenKey = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(activationSettings.CopyProtectionSwitchOnKey);
            }
            m_licenseProtector.SetMainGuiSettings(activationSettings, (ptrHiddenKey != IntPtr.Zero) ?
                System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptrHiddenKey) : "");
            if (ptrHiddenKey != IntPtr.Zero) {
                System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(ptrHiddenKey);
            }
        }

        protected bool IsModuleExist(string moduleName) {
            return m_licenseProtector.IsModuleExist(moduleName);
        }
        #endregion
    }
}
