/*
 * Decides whether this application may run, by reading a license file through the base license
 * checker and picking one license token for the single supported module. Initialize must run
 * first: it opens the file and records which of the concurrent and device-bound modules the file
 * contains. Each request is then passed to the nested LicenseValidator, which checks the demo
 * module, then tries the concurrent module ahead of the device-bound one, and finally sets the
 * demo-mode flag on the token it found. The class also supplies the license-file name rule, the
 * activation settings, the interface language code and the cultures the license unlocks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using FOG.Interfaces;
using FOG.License;
using FOG.License.Checkers;
using OBREREX.License;
using OBREREX.License.Checkers;

namespace Fog.Evdania.Application.License
{
    internal sealed class HeIndividualLicenseChecker : BaseIndividualLicenseChecker
    {
        /// <summary>
        /// Returned as ProjectName, so the base checker works under this project name.
        /// </summary>
        private const string PROJECT_NAME = "FOG HE";
        private const string CONCURRENT_MODULE_NAME = "CU1000"; //Concurrent license
        private const string LOCAL_MODULE_NAME = "G1000"; //gerätegebundene lizenz

        private const string DEMO_MODULE_NAME = "D1000"; //Demo-Modul

        private const string HE_MODULE_NAME = "M0001"; //HYSTEM-EXTRAN
        private const string CUSTOMER_NUMBER_MODULE_NAME = "I9001"; //informational module set by customer for customer number
        private const string TRAINING_MODULE_NAME = "M0300";

        private const string ENGLISH_LOCALISATION_MODULE_NAME = "R0001";
        private const string CHINESE_LOCALISATION_MODULE_NAME = "R0002";

        /// <summary>
        /// Stays null until Initialize runs, and TryGetModuleLicence reads it without a null check,
        /// so no license may be requested before Initialize.
        /// </summary>
        private HeLicenseFileStructure m_licenseFileStructure;
        private readonly LicenseValidator m_licenseValidator;

        /// <summary>
        /// The module list is built before the validator, which keeps a back-reference to this
        /// instance and uses its file structure and token factory.
        /// </summary>
        public HeIndividualLicenseChecker()
        {
            InitializeModuleList();
            m_licenseValidator = new LicenseValidator(this);
        }

        /// <summary>
        /// Swaps the protector that AdditionalCultures, GetLicenseVersion and the base checker
        /// call, so tests can control the results.
        /// </summary>
        internal void SetProtectorForTest(IObrerexLicenseProtector licenseProtector)
        {
            m_licenseProtector = licenseProtector;
        }

        private void InitializeModuleList()
        {
            m_modules = new LicenseModuleCollection();
            // HystemExtran is the only entry, which matches the guard in
            // RequestValidModuleLicenseUnsafe.
            m_modules.Add(new LicenseModule(LicenseModuleType.HystemExtran, HE_MODULE_NAME));
        }

        /// <summary>
        /// Initializes the module list such that successive calls toisModule... tell whether the module exists in
        /// the licence file.
        /// </summary>
        /// <param name="language"></param>
        /// <param name="licenseFilePath"></param>
        public override void Initialize(LicenseLanguage language, string licenseFilePath)
        {
            base.Initialize(language, licenseFilePath);
            // When the file could not be opened, both flags are false, so TryGetModuleLicence
            // returns null and the request ends with a forbidding token.
            if (!IsOpenedSuccessfully)
            {
                m_licenseFileStructure = new HeLicenseFileStructure
                {
                    HasLocalModule = false,
                    HasConcurrentModule = false
                };
                return;
            }
            m_licenseFileStructure = new HeLicenseFileStructure
            {
                HasLocalModule = IsModuleExist(LOCAL_MODULE_NAME),
                HasConcurrentModule = IsModuleExist(CONCURRENT_MODULE_NAME)
            };
        }

        public override void SetLicensingGuiLanguage(LicenseLanguage language)
        {
            base.SetLicensingGuiLanguage(language);
            // English is the default, so any language other than German or Chinese gets "en-us".
            Language = "en-us";
            if (language == LicenseLanguage.German)
                Language = "de-de";
            if (language == LicenseLanguage.Chinese)
                Language = "zh-chs";
        }

        /// <summary>
        /// Returns the first valid license found by the specific selection logic.
        /// Application startup depends on being able to decide whether a valid license
        /// is available by checking ILicenseToken.Allowed property.
        /// </summary>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        protected override ILicenseToken RequestValidModuleLicenseUnsafe(LicenseModuleType moduleType)
        {
            // Any other module type throws, because the validator only knows how to choose among
            // the HystemExtran modules.
            if (moduleType != LicenseModuleType.HystemExtran)
                throw new InvalidOperationException("No module other than LicenceModuleType.HystemExtran supported");
            return m_licenseValidator.RequestLicense();
        }

        /// <summary>
        /// Creates the key holder for this application.
        /// </summary>
        /// <returns></returns>
        protected override IKeyholder CreateKeyholder()
        {
            return new HeKeyHolder();
        }

        /// <summary>
        /// Activation goes by e-mail; the product and mail texts come from the resources.
        /// </summary>
        protected override ProductActivationSettings ConstructActivationSettings()
        {
            return new ProductActivationSettings
            {
                ProductName = Properties.Resources.MODULE_HE_PRODUCT_NAME,
                ManufacturerName = Properties.Resources.MODULE_HE_PRODUCT_MANUFACTURER,
                ActivationEmailSubject = Properties.Resources.MODULE_HE_ACTIVATION_E_MAIL_SUBJECT,
                ActivationEmailAdditionalText = Properties.Resources.MODULE_HE_ACTIVATION_E_MAIL_ADDITION,
                DefaultRegistrationType = RegistrationType.Email,
                SupportedRegistrationTypes = new[] { RegistrationType.Email }
            };
        }

        /// <summary>
        /// The demo module, not the HE module, is what this checker gives as its main module.
        /// </summary>
        protected override string MainModuleName => DEMO_MODULE_NAME;

        protected override string ProjectName => PROJECT_NAME;

        public override string GetLicenseVersion()
        {
            // The result has the form "customer number - user name", where the customer number is
            // the value of the informational module and the user name comes from the protector.
            string customerNumber = GetModuleValue(CUSTOMER_NUMBER_MODULE_NAME);
            string lpUserName = m_licenseProtector.UserName;
            return $"{customerNumber} - {lpUserName}";
        }

        public string Language { get; private set; }

        /// <summary>
        /// Localisation
        /// </summary>
        public override System.Globalization.CultureInfo[] AdditionalCultures
        {
            get
            {
                // A demo module in demo mode means demo mode. In demo mode English and Chinese are
                // offered without their localisation modules.
                bool isDemoMode = m_licenseProtector.Validate(DEMO_MODULE_NAME) == LicenseProtectorStatus.lpLicenceDemoMode;
                var cultures = new System.Collections.Generic.List<CultureInfo>();
                // Each culture is checked on its own, so the array may hold none, one or both of
                // them.
                if (isDemoMode || CheckSingleModule(ENGLISH_LOCALISATION_MODULE_NAME))
                    cultures.Add(new System.Globalization.CultureInfo("en"));
                if (isDemoMode || CheckSingleModule(CHINESE_LOCALISATION_MODULE_NAME))
                    cultures.Add(new System.Globalization.CultureInfo("zh-CHS"));
                return cultures.ToArray();
            }
        }

        /// <summary>
        /// Training license given by the training module
        /// </summary>
        public override bool IsTrainingVersion => CheckSingleModule(TRAINING_MODULE_NAME);

        /// <summary>
        /// Guards against invalid licence files
        /// </summary>
        /// <returns></returns>
        protected override bool CheckLicencePath()
        {
            string message;
            // The explanatory message is thrown away, and only the pass or fail result reaches the
            // base checker.
            return CheckLicencePath(LicenseFilePath, out message);
        }

        /// <summary>
        /// Checks whether the filename of the license file exactly matches the name expected for the actual application version.
        /// If not, a message describing the problem is returned.
        /// </summary>
        /// <returns></returns>
        public static bool CheckLicencePath(string path, out string message)
        {
            message = null;
            string filename = Path.GetFileName(path);
            // The version comes from the assembly that holds BaseIndividualLicenseChecker, not
            // from this one.
            Version actualApplicationVersion = typeof(BaseIndividualLicenseChecker).Assembly.GetName().Version;
            // Example: an assembly version of 7.4.x gives "fog74.lic"; the build and revision
            // numbers play no part.
            string expectedFilename = $"fog{actualApplicationVersion.Major}{actualApplicationVersion.Minor}.lic";
            // Only the file name counts, so any folder is accepted, and the comparison ignores
            // case, so "FOG74.LIC" passes too.
            if (string.Compare(filename, expectedFilename, StringComparison.OrdinalIgnoreCase) != 0)
            {
                string warningMessage = string.Format(Properties.Resources.INVALID_LICENCE_FILE_NAME, filename, expectedFilename);
                // The message is three lines: the mismatch text with both names filled in, a hint,
                // and a note about the demo version.
                message = warningMessage + Environment.NewLine +
                    Properties.Resources.INVALID_LICENCE_FILE_NAME_HINT + Environment.NewLine +
                    Properties.Resources.INVALID_LICENCE_FILE_NAME_DEMOVERSION;
                return false;
            }
            return true;
        }

        private class LicenseValidator
        {
            public LicenseValidator(HeIndividualLicenseChecker licenseChecker)
            {
                LicenseChecker = licenseChecker;
            }

            HeIndividualLicenseChecker LicenseChecker { get; }

            /// <summary>
            /// The license selection logic.
            /// </summary>
            /// <returns></returns>
            public ILicenseToken RequestLicense()
            {
                bool isDemoModeLicense;
                ILicenseToken resultantToken;
                using (ILicenseToken demo = ValidateModuleForLicensedApplication(DEMO_MODULE_NAME))
                {
                    // A missing demo token counts as demo mode, so a file without the demo module
                    // still ends up with a demo-mode token.
                    isDemoModeLicense = demo == null || demo.IsDemoMode;
                    // A demo token that is deactivated, tampered or expired is returned at once,
                    // and the other modules are never checked; a demo token that is refused for
                    // any other reason does not stop the search.
                    if (IsTokenCriticallyInvalid(demo) || IsTokenExpired(demo))
                        return demo;
                }
                resultantToken = TryGetModuleLicence();
                if (IsTokenValid(resultantToken))
                {
                    // Only a valid token has its demo flag changed; an invalid one is returned
                    // unchanged.
                    if (isDemoModeLicense)
                        TokenFactory.EnableDemoMode(resultantToken);
                    else
                        TokenFactory.DisableDemoModeIfAllowed(resultantToken);
                }
                // When neither module applies, the caller gets a forbidding token instead of null,
                // so it can always read Allowed.
                return resultantToken ?? TokenFactory.CreateForbiddingToken(new LicenseTokenDefinition(LicenseModuleType.HystemExtran));
            }

            private bool IsTokenCriticallyInvalid(ILicenseToken licenseToken)
            {
                // A null token or an allowed token never counts as critical; only a refused token
                // that is also user-deactivated or tampered does.
                return (licenseToken != null) && (licenseToken.Allowed == false && ((((ILicenseTokenDetails)licenseToken).IsUserDeactivated) || (((ILicenseTokenDetails)licenseToken).IsTampered)));
            }

            private bool IsTokenExpired(ILicenseToken licenseToken)
            {
                return (licenseToken != null) && (licenseToken.Allowed == false && ((ILicenseTokenDetails)licenseToken).IsExpired);
            }

            private ILicenseToken TryGetModuleLicence()
            {
                int maxUsers = 0;
                // The count is only read when the file has the concurrent module; otherwise
                // maxUsers stays 0.
                if (LicenseChecker.m_licenseFileStructure.HasConcurrentModule)
                    maxUsers = LicenseChecker.GetConcurrentLicensesCount(LicenseModuleType.HystemExtran, CONCURRENT_MODULE_NAME);
                // A concurrent module with a count of 0 falls through to the device-bound module;
                // for example, a count of 5 returns the concurrent token even when the
                // device-bound module also exists.
                if (maxUsers > 0)
                    return ValidateModuleForLicensedApplication(CONCURRENT_MODULE_NAME);
                if (LicenseChecker.m_licenseFileStructure.HasLocalModule)
                    return ValidateModuleForLicensedApplication(LOCAL_MODULE_NAME);
                return null;
            }

            private LicenseTokenFactory TokenFactory => LicenseChecker.TokenFactory;

            private bool IsTokenValid(ILicenseToken resultantToken)
            {
                return LicenseChecker.IsTokenValid(resultantToken);
            }

            private ILicenseToken ValidateModuleForLicensedApplication(string moduleName)
            {
                return LicenseChecker.ValidateModuleForLicensedApplication(LicenseModuleType.HystemExtran, moduleName);
            }
        }

        private class HeLicenseFileStructure
        {
            public bool HasConcurrentModule { get; set; }
            public bool HasLocalModule { get; set; }
        }
    }
}
