/*
 * MultilocationLicenseChecker is an abstract base that forwards licensing calls to one individual
 * checker, which a subclass supplies through SetLicenseChecker. A LicenseFileLocator, assigned
 * from outside, decides which license file path that checker uses. Before Initialize runs, both
 * must be set; it initializes the locator and then the checker with the locator's path. Each path
 * change, whether explicit, reset to default or detected by HandleLicenseLocationChanges, updates
 * the locator first and then passes its new path to the checker. DefaultLicenseChecker and
 * ActiveLicenseChecker return the same field.
 */
namespace OBREREX.License.Checkers
{
    using FOG.Interfaces;
    using FOG.License;
    using System.Globalization;
    using System.Windows.Forms;

	public abstract class MultilocationLicenseChecker : IMultilocationLicenseChecker
    {
        public LicenseFileLocator LicenseFileLocator { get; set; }
		
        /// <summary>
        /// The locator is initialized before its LicenseFilePath is read. The checker must also
        /// implement IIndividualLicenseCheckerInit, or the cast throws InvalidCastException.
        /// </summary>
        public void Initialize(LicenseLanguage language)
		{
			this.LicenseFileLocator.Initialize();
			((IIndividualLicenseCheckerInit)DefaultLicenseChecker).Initialize(language, this.LicenseFileLocator.LicenseFilePath);
        }

		public void ChangeLanguage(LicenseLanguage language)
		{
			// Unlike the other members, this checks for null, so changing the language before a
			// checker is set does nothing instead of throwing.
			if(DefaultLicenseChecker != null)
				((IIndividualLicenseCheckerInit)DefaultLicenseChecker).SetLicensingGuiLanguage(language);
		}

		/// <summary>
		/// Ends all open sessions first, then re-initializes the checker with the unchanged path,
		/// so the same file is read again.
		/// </summary>
		public void UpdateLicenseFile(LicenseLanguage language)
		{
			string currentLicensePath = this.LicenseFileLocator.LicenseFilePath;

			DefaultLicenseChecker.TerminateAllLicenseSession();
			((IIndividualLicenseCheckerInit)DefaultLicenseChecker).Initialize(language, currentLicensePath);
		}

        /// <summary>
        /// The locator must take the new path before UpdateToNewLicenseLocation reads it.
        /// </summary>
        public void ChangeLicenseFile(string licenseFilePath)
        {
			this.LicenseFileLocator.SetLicenseFileLocation(licenseFilePath);
            UpdateToNewLicenseLocation();
        }

        public void ChangeLicenseFileToDefault()
        {
            this.LicenseFileLocator.ResetLicenseFileLocation();
            UpdateToNewLicenseLocation();
        }

        public string Caption { get; protected set; }

        public void UpdateToNewLicenseLocation()
        {
			((IIndividualLicenseCheckerInit)DefaultLicenseChecker).ChangeLicenseFile(this.LicenseFileLocator.LicenseFilePath);
        }

		protected void SetLicenseChecker(IIndividualLicenseChecker licenseChecker)
		{
			m_licenseChecker = licenseChecker;
		}

		protected IIndividualLicenseChecker DefaultLicenseChecker
        {
            get { return m_licenseChecker; }
        }

		public IIndividualLicenseChecker ActiveLicenseChecker
		{
			get { return m_licenseChecker; }
		}

        /// <summary>
        /// The checker is only told about a new path when the locator reports that its location
        /// changed.
        /// </summary>
        protected void HandleLicenseLocationChanges()
        {
			if (this.LicenseFileLocator.UpdateCurrentLicenseLocation())
                UpdateToNewLicenseLocation();
        }

        public string GetLicenseVersion()
        {
			return DefaultLicenseChecker.GetLicenseVersion();
        }
       
        public ILicenseToken RequestDisposableLicense(LicenseModuleType moduleType)
        {
			return ActiveLicenseChecker.RequestDisposableLicense(moduleType);
        }
        
        public void TerminateAllLicenseSession()
        {
			ActiveLicenseChecker.TerminateAllLicenseSession();
        }
        
        public virtual void ShowLicenseViewer(IWin32Window parentWindow)
        {
			ActiveLicenseChecker.ShowLicenseViewer(parentWindow);
        }

		/// <summary>
		/// Does nothing in this base class; subclasses may override it.
		/// </summary>
		public virtual void ShowLicenseFileActivationDialog(IWin32Window parentWindow)
		{
		}

		/// <summary>
		/// Reads the field directly, so it throws NullReferenceException if no checker has been
		/// set.
		/// </summary>
		public CultureInfo[] AllditionalCultures
        { 
			get 
			{ return m_licenseChecker.AdditionalCultures; }
		}

		public bool IsTrainingVersion
		{
			get { return m_licenseChecker.IsTrainingVersion; }
		}

        /// <summary>
        /// The base class accepts every file name and gives no message.
        /// </summary>
        public virtual bool LicenceFileNameIsValid(out string message)
        {
			message = null;
			return true;
        }

        public virtual string LicenceFileNameError
        {
            get { return null; }
        }

		public bool HandlesModuleType(LicenseModuleType moduleType)
        {
			return ActiveLicenseChecker.HandlesModuleType(moduleType);
        }

        public string DefaultLocalLicenseFileName
        {
            get { return this.LicenseFileLocator.LicenseFileName; }
        }

		/// <summary>
		/// Set only by SetLicenseChecker.
		/// </summary>
		private IIndividualLicenseChecker m_licenseChecker;
	}
}
