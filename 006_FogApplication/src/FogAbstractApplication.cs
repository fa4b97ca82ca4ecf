/*
 * Base for FOG applications that holds the shared services derived types set (version, licensing,
 * example data, templates, cultures) and drives the extension life cycle. OnExtensionInitializing
 * stores the extension and applies the selected UI culture. OnLogon then builds a session and runs
 * one-time data and template setup, and OnLogoff disposes it. OnExtensionShutdown logs off any
 * open session before dropping the extension. ProjectRepository and ConfigurationManager read
 * through the stored extension, so they are only usable between initializing and shutdown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Fog.Application.Session;
using FOG.Interfaces;

namespace Fog.Application
{
    /// <summary>
    /// Class serves as a common interface to all custom FOG applications.
    /// </summary>
    public abstract class FogAbstractApplication : IFogApplication,
        IBelnoTraLink, IFogApplicationLifeCycle
    {
        protected FogAbstractApplication()
        {
            // Defaults that derived constructors may replace: a settings filter whose
            // FilterProjectSettings changes nothing, English as both default and legacy template
            // culture, and non-training mode.
            SettingsFilter = new Settings.FogConformalSettingsFilter();
            DefaultTemplateCulture = new CultureInfo("en");
            LegacyTemplateCulture = DefaultTemplateCulture;
            IsTrainingVersion = false;
        }

        public IFogApplicationDescription Description { get; protected set; }

        public IBelnoTraEnvironment ExtensionEnvironment { get; private set; }

        public virtual void CheckInstallation()
        {         
        }

        #region IFogApplication implementation

        public IFogApplicationVersion Version { get; protected set; }
        public IFogProjectSettingsFilter SettingsFilter { get; protected set; }

        #region Licensing

        public IFogApplicationLicensing Licensing { get; protected set; }

        #endregion
        public IExampleDataManager ExampleDataManager { get; protected set; }
        public ITemplateExtractor TemplateExtractor { get; protected set; }
        public IList<CultureInfo> AvailableCultures { get; protected set; }

        public bool IsTrainingVersion { get; protected set; }

        #region Integration

        public abstract void ShowAbout();

        public abstract IFogSettings GetInputSettings(IBelnoTra extension);

        public virtual void OnLicenceChange(IBelnoTra extension)
        {
        }

        public virtual bool KeepDerivedTemplatesForSpatialReferences => true;

        public CultureInfo DefaultTemplateCulture { get; protected set; }

        public CultureInfo LegacyTemplateCulture { get; protected set; }

        public virtual bool IsInInternalMode => false;

        #endregion

        #endregion

        #region IBelnoTraLink implementation

        public void RegisterExtensionEnvironment(IBelnoTraEnvironment extensionEnvironment)
        {
            if (extensionEnvironment == null)
                throw new ArgumentNullException(nameof(extensionEnvironment));

            ExtensionEnvironment = extensionEnvironment;
        }

        #endregion

        #region IFogApplicationLifeCycle implementation

        public IBelnoTra BelnoTra { get; private set; }
        /// <summary>
        /// Dereferences BelnoTra, so reading this before OnExtensionInitializing or after
        /// OnExtensionShutdown throws NullReferenceException.
        /// </summary>
        protected IFogProjectRepository ProjectRepository => BelnoTra.ProjectRepository;
        protected IFogConfigurationManager ConfigurationManager => BelnoTra.ConfigurationManager;

        /// <summary>
        /// The culture is read from the derived SelectedCulture after BelnoTra is set, so an
        /// override may already use the extension.
        /// </summary>
        public virtual void OnExtensionInitializing(IBelnoTra extension)
        {
            if (extension == null)
                throw new ArgumentNullException(nameof(extension));

            BelnoTra = extension;
            CultureInfo selectedCulture = SelectedCulture;
            // The culture is pushed both to the shared provider and to the calling thread, so only
            // this thread's UI culture changes here.
            FOG.Common.FogCultureProvider.UpdateUiCulture(selectedCulture);
            Thread.CurrentThread.CurrentUICulture = selectedCulture;
        }

        public void OnExtensionShutdown()
        {
            // An open session is closed first, so it is disposed while the extension is still set.
            if (Session != null)
                OnLogoff();
            BelnoTra = null;
        }

        public void OnLogon()
        {
            // Calls must alternate with OnLogoff; a second logon without a logoff in between
            // throws.
            if (Session != null)
                throw new InvalidOperationException("Session is already initialized");

            CheckInstallation();

            Session = CreateApplicationSession();
            // Both helpers are optional; a derived type that leaves them null skips that step.
            ExampleDataManager?.CreateExampleDataOnce();
            TemplateExtractor?.ExtractTemplateIfNotExisting();
        }

        protected virtual FogApplicationSession CreateApplicationSession()
        {
            // Passes the current extension, which is null unless OnExtensionInitializing ran.
            return new FogApplicationSession(BelnoTra);
        }

        public void OnLogoff()
        {
            if (Session == null)
                throw new InvalidOperationException("No session is initialized");

            ((IDisposable)Session).Dispose();
            // Cleared after disposal so that a following OnLogon is allowed.
            Session = null;
        }

        public IFogApplicationSession Session { get; private set; }
        public abstract CultureInfo SelectedCulture { get; set; }

        #endregion
    }
}
