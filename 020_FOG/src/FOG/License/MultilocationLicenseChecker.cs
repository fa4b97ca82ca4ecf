/*
 * Base for checkers that pair one individual license checker with a LicenseFileLocator. Initialize
 * lets the locator find the license file, then initializes the individual checker with that path.
 * License requests, termination, viewer calls and module queries all go to that single checker,
 * which acts as both default and active checker. UpdateLicenseFile and
 * HandleLicenseLocationChanges switch files when the locator's path or location changes. Subclass
 * constructors set the caption, location, checker and locator, which most methods here
 * dereference.
 */
using System.Windows.Forms;

namespace FOG.License {
    /// <summary>
    /// This class performs license checking routines for one checker that may be activated
    /// to various locations.
    /// 
    /// In order to provide correct license checking in multilicense environment, methods 
    /// of this class should be called between initialization and deactivation of global license
    /// checker.
    /// 
    /// Supported scenarios
    /// * Changing local license file when host is switching into/out of concurrent license check mode;
    /// * Terminate license session 
    /// </summary>
    public abstract class MultilocationLicenseChecker : IMultilocationLicenseChecker, IManagingLicenseChecker {
        #region IIndividualLicenseChecker Members

        /// <summary>
        /// False when no checker has been set, which also makes the indexer return null.
        /// </summary>
        public bool HandlesLicenseLocation(LicenseLocation location) {
            return m_licenseChecker != null && m_licenseChecker.HandlesLicenseLocation(location);
        }

        #endregion

        internal LicenseFileLocator LicenseFileLocator { get; set; }
        /// <summary>
        /// The locator is initialized first so that LicenseFilePath holds the path to open.
        /// </summary>
        public void Initialize(LicenseLanguage language) {
            LicenseFileLocator.Initialize();

            DefaultLicenseChecker.Initialize(language, LicenseFileLocator.LicenseFilePath);
        }

        /// <summary>
        /// Does nothing when the locator path equals the open path; otherwise ends sessions and
        /// fully reinitializes, language and GUI included, on the new path.
        /// </summary>
        public void UpdateLicenseFile(LicenseLanguage language) {
            string currentPath = LicenseFileLocator.LicenseFilePath;
            if (currentPath == DefaultLicenseChecker.LicenseFilePath) {
                return;
            }
            DefaultLicenseChecker.TerminateAllLicenseSession();
            DefaultLicenseChecker.Initialize(language, currentPath);
        }
        public LicenseLocation ActiveLicenseLocation { get; protected set; }

        #region IManagingLicenseChecker Members

        public string Caption { get; protected set; }

        /// <summary>
        /// Goes through ChangeLicenseFile, which ends sessions but keeps GUI settings, unlike
        /// UpdateLicenseFile.
        /// </summary>
        public void UpdateToNewLicenseLocation() {
            DefaultLicenseChecker.ChangeLicenseFile(LicenseFileLocator.LicenseFilePath);
        }
        
        #endregion

        private IIndividualLicenseChecker m_licenseChecker;
        protected void SetLicenseChecker(IIndividualLicenseChecker licenseChecker) {
            m_licenseChecker = licenseChecker;
        }

        /// <summary>
        /// Returns the single checker for any location it handles, null otherwise.
        /// </summary>
        public IIndividualLicenseChecker this[LicenseLocation location] {
            get {
                if (!HandlesLicenseLocation(location)) {
                    return null;
                }
                return m_licenseChecker;
            }
        }

        protected IIndividualLicenseChecker DefaultLicenseChecker {
            get { return m_licenseChecker; }
        }

        public IIndividualLicenseChecker ActiveLicenseChecker {
            get { return m_licenseChecker; }
        }

        /// <summary>
        /// Reopens the file only when the locator reports a changed license location.
        /// </summary>
        protected void HandleLicenseLocationChanges() {
            if (LicenseFileLocator.UpdateCurrentLicenseLocation()) {
                UpdateToNewLicenseLocation();
            }
        }

        public string GetLicenseVersion() {
            return DefaultLicenseChecker.GetLicenseVersion();
        }


        #region ILicenseChecker Members
         
        public ILicenseToken RequestDisposableLicense(LicenseModuleType moduleType) {
            return ActiveLicenseChecker.RequestDisposableLicense(moduleType);
        }

        public void TerminateAllLicenseSession() {
            ActiveLicenseChecker.TerminateAllLicenseSession();
        }
        #endregion

        #region IManagingLicenseChecker Members

        public virtual void ShowLicenseViewer(IWin32Window parentWindow) {
            ActiveLicenseChecker.ShowLicenseViewer(parentWindow);
        }
        /// <summary>
        /// Does nothing here; subclasses provide the dialog.
        /// </summary>
        public virtual void ShowLicenseFileActivationDialog(IWin32Window parentWindow) {
        }
        #endregion

        #region ILocationIndependentLicenseChecker Members

        public bool HandlesModuleType(LicenseModuleType moduleType) {
            return ActiveLicenseChecker.HandlesModuleType(moduleType);
        }

        #endregion


        /// <summary>
        /// The locator's file name, not the path of the currently open file.
        /// </summary>
        public string DefaultLocalLicenseFileName {
            get {
                return LicenseFileLocator.LicenseFileName;
            }
        }
    }
}
