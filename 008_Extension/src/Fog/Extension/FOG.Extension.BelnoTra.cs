/*
 * Hosts a COM-registered ArcGIS extension that builds the configuration, button, project
 * repository, settings, license, help and profile services and exposes them through IBelnoTra.
 * Construction creates the application object and a license proxy that denies everything; Startup
 * then builds the services in dependency order, since most of them take the configuration manager.
 * Host document events pass through a license check before reaching the project repository, and
 * the State setter enables or tears down the extension depending on that check. Several accessors
 * return null unless m_enabled is set. m_initialized becomes true only after a fully successful
 * Startup.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.GraphControls;
using FOG.Interfaces;
using FOG.License;
using FOG.Project;
using FOG.Project.ApplicationManagement;
using FOG.Project.ProjectManagement;
using FOGMainExtensionLib;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Extension
{
  /// <summary>
  /// The fixed Guid is the CLSID that RegisterFunction writes into the registry and that ID
  /// returns, so changing it orphans existing registrations. ClassInterfaceType.None exposes only
  /// the implemented interfaces to COM.
  /// </summary>
  [ComVisible(true)]
  [Guid("DC1CA568-2759-4c1e-93A4-36328C60F616")]
  [ProgId("FOG.Extension")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class BelnoTra : IExtension, IExtensionConfig,
                                     IPersistVariant, IBelnoTra
  {
    #region Class Internals

    private IFogButtonManager m_buttonManager;
    private IFogProjectRepository m_projectRepository;
    private IFogConfigurationManager m_configurationManager;
    private IApplication m_application;
    private IFogDocumentEvents m_documentEvents;
    private IFogActiveViewEvents m_activeViewEvents;
    /// <summary>
    /// Holds the last state requested through the State setter, already downgraded to
    /// esriESUnavailable when unlicensed; the getter hides it until m_initialized is true.
    /// </summary>
    private esriExtensionState m_extState = esriExtensionState.esriESDisabled;
    /// <summary>
    /// Gates DocumentEvents, ProfileManager and the explicit ConfigurationManager,
    /// ProjectRepository and Options accessors, which return null while it is false.
    /// </summary>
    private bool m_enabled;
    /// <summary>
    /// Set true only on the last line of a Startup that threw nothing; the State setter tears down
    /// services only when it is true.
    /// </summary>
    private bool m_initialized;
    private IFogVisualizer m_visualizer;
    private IFogSettingsManager m_defaultSettingsManager;
    private IFogProfileManager m_profileManager;
    private IFogApplication m_fogApplication;

    /// <summary>
    /// Creates and starts a new MainExtensionClass on every call, passing the application as the
    /// startup data; IsProjectTypeLicensed and IsDemoLicense each call it once per query. A null
    /// application yields null.
    /// </summary>
    private static FOGMainExtensionLib.IFOGMainExtension GetFogMainExtension(IApplication application)
    {
      if (application != null)
      {
        FOGMainExtensionLib.IFOGMainExtension extension = new MainExtensionClass();

        // Startup takes its argument by ref as object, so the application is first copied into an
        // object local.
        object extensionToken = application;

        ((IExtension)extension).Startup(ref extensionToken);

        return extension;
      }

      return null;
    }

    /// <summary>
    /// Plain value holder returned by both license proxies.
    /// </summary>
    private sealed class LicenseStatus : ILicenseStatus
    {
      public LicenseModuleType Module { get; set; }
      public FogLicenseType LicenseType { get; set; }
      public string LicenseDescription { get; set; }
    }

    /// <summary>
    /// Keeps two license tokens: a core token requested for LicenseModuleType.NoValue, and an
    /// optional exclusive token for the module mapped to the current project type. The demo and
    /// licensed checks choose between them by that mapping.
    /// </summary>
    private sealed class LicenseProxy : ILicenseProxy, IDisposable
    {
      private const LicenseLanguage LANGUAGE = LicenseLanguage.ENG;

      private readonly BelnoTra m_extension;
      private readonly IManagingLicenseChecker m_licenseChecker;
      private ILicenseToken m_coreToken;
      private ILicenseToken m_exclusiveToken;

      public LicenseProxy(BelnoTra extension)
      {
        m_extension = extension;
        // Reads m_configurationManager from the extension, so it can only be built after Startup
        // has created the configuration manager.
        m_licenseChecker = new MainLicenseChecker(extension.m_configurationManager);
        m_licenseChecker.Initialize(LANGUAGE);
        InitializeTokens(LicenseModuleType.NoValue);
      }

      /// <summary>
      /// The core token is requested unconditionally; the exclusive one only for a real module
      /// type, so m_exclusiveToken remains null for NoValue.
      /// </summary>
      private void InitializeTokens(LicenseModuleType exclusiveModuleType)
      {
        m_coreToken = m_licenseChecker.RequestDisposableLicense(LicenseModuleType.NoValue);

        if (exclusiveModuleType != LicenseModuleType.NoValue)
          m_exclusiveToken = m_licenseChecker.RequestDisposableLicense(exclusiveModuleType);
      }

      private void FreeTokens()
      {
        FreeToken(ref m_coreToken);
        FreeToken(ref m_exclusiveToken);
      }

      /// <summary>
      /// Nulling the reference after disposal makes a second call harmless and makes the
      /// exclusive-token checks treat the slot as empty.
      /// </summary>
      private void FreeToken(ref ILicenseToken token)
      {
        if (token != null)
          token.Dispose();

        token = null;
      }

      /// <summary>
      /// Releases any previous exclusive token before requesting one, so at most one exclusive
      /// module is held. A project type mapped to NoValue leaves the slot empty and its status
      /// comes from the core token.
      /// </summary>
      public ILicenseStatus RequestExclusiveLicense(ProjectTypes projectType)
      {
        FreeToken(ref m_exclusiveToken);

        LicenseModuleType exclusiveModuleType = GetModuleTypeForProject(projectType);

        if (exclusiveModuleType != LicenseModuleType.NoValue)
          m_exclusiveToken = m_licenseChecker.RequestDisposableLicense(exclusiveModuleType);

        return GetLicenseStatus(projectType);
      }

      /// <summary>
      /// Combines the demo and licensed checks: demo and licensed gives PackageVersion, licensed
      /// but not demo gives Full, anything unlicensed gives Invalid. For example, when the main
      /// extension reports enabled, IsDemoLicense is false and IsProjectTypeLicensed is true, so
      /// the result is Full.
      /// </summary>
      public ILicenseStatus GetLicenseStatus(ProjectTypes projectType)
      {
        LicenseModuleType moduleType = GetModuleTypeForProject(projectType);

        var status = new LicenseStatus { Module = moduleType };
        bool isPackageVersion = IsDemoLicense(projectType);
        bool isProjectTypeLicensed = IsProjectTypeLicensed(projectType);

        if (isPackageVersion && isProjectTypeLicensed != false)
          status.LicenseType = FogLicenseType.PackageVersion;
        else if (!isPackageVersion && isProjectTypeLicensed != false)
          status.LicenseType = FogLicenseType.Full;
        else
          status.LicenseType = FogLicenseType.Invalid;

        // The description comes only from the exclusive token; without one it stays null.
        if (m_exclusiveToken != null)
          status.LicenseDescription = m_exclusiveToken.LicenseDescription;

        return status;
      }

      /// <summary>
      /// An enabled main extension licenses every project type outright. Otherwise NoValue types
      /// use the core token, and other types need an exclusive token for exactly that module. A
      /// token held for a different module counts as not licensed.
      /// </summary>
      public bool IsProjectTypeLicensed(ProjectTypes projectType)
      {
        if (GetFogMainExtension(m_extension.m_application).IsEnabled)
          return true;

        LicenseModuleType moduleType = GetModuleTypeForProject(projectType);

        if (moduleType == LicenseModuleType.NoValue)
          return m_coreToken.Allowed;

        if (m_exclusiveToken == null || m_exclusiveToken.LicenseType != moduleType)
          return false;

        return m_exclusiveToken.Allowed;
      }

      public void ShowLicenseDialog()
      {
        // Both dialogs run inside ExecuteLicenseChangingAction so any license change they cause is
        // reported to the user.
        ExecuteLicenseChangingAction(DoShowLicenseDialog);
      }

      private void DoShowLicenseDialog()
      {
        m_licenseChecker.ShowLicenseFileActivationDialog(
          CommonUtils.GetWin32ApplicationWnd(m_extension.m_application.hWnd));

        // The dialog may have changed the license file, so the tokens are re-requested to reflect
        // it.
        RefreshTokens();
      }

      public void ShowLicenseInfoDialog()
      {
        ExecuteLicenseChangingAction(DoShowLicenseInfoDialog);
      }

      private void DoShowLicenseInfoDialog()
      {
        m_licenseChecker.ShowLicenseViewer(
          CommonUtils.GetWin32ApplicationWnd(m_extension.m_application.hWnd));

        RefreshTokens();
      }

      /// <summary>
      /// Takes the license status for the current project's type before and after the action and
      /// reports only a change in type or description. With no repository or project the type is
      /// Unknown and nothing is shown.
      /// </summary>
      private void ExecuteLicenseChangingAction(Action action)
      {
        ProjectTypes beforeActionProjType = ProjectTypes.Unknown;
        IFogProject currentProject = null;

        if (((IBelnoTra)m_extension).ProjectRepository != null)
        {
          currentProject = ((IFOGRepository)((IBelnoTra)m_extension).ProjectRepository).CurrentProject;
          beforeActionProjType = currentProject != null ? currentProject.ProjectType : ProjectTypes.Unknown;
        }

        // The before status must be taken before the action runs, because RefreshTokens inside the
        // action replaces the tokens it reads.
        ILicenseStatus status = GetLicenseStatus(beforeActionProjType);

        action();

        ILicenseStatus newStatus = GetLicenseStatus(beforeActionProjType);

        if (currentProject == null)
          return;

        // A change to PackageVersion shows the demo notice, with the description appended after a
        // blank line when one exists. A change to Invalid shows only a non-empty description. A
        // change to Full shows nothing. Example: Invalid becoming PackageVersion with an empty
        // description shows Resources.DEMO_VERSION alone.
        if (newStatus.LicenseType != status.LicenseType || newStatus.LicenseDescription !=
            status.LicenseDescription)
          if (newStatus.LicenseType == FogLicenseType.PackageVersion)
          {
            if (String.IsNullOrEmpty(newStatus.LicenseDescription))
              CommonUtils.ShowInfoMessage(currentProject.OwnerHWnd, Resources.DEMO_VERSION);
            else
              CommonUtils.ShowInfoMessage(currentProject.OwnerHWnd,
                                          Resources.DEMO_VERSION + Environment.NewLine + Environment.NewLine +
                                          newStatus.LicenseDescription);
          }
          else if (newStatus.LicenseType == FogLicenseType.Invalid)
            if (!String.IsNullOrEmpty(newStatus.LicenseDescription))
              CommonUtils.ShowInfoMessage(currentProject.OwnerHWnd, newStatus.LicenseDescription);
      }

      public string LicenseVersion
      {
        get { return m_licenseChecker.GetLicenseVersion(); }
      }

      /// <summary>
      /// The exclusive module type is read before FreeTokens nulls the token, so the same module is
      /// requested again after the license file is reloaded.
      /// </summary>
      private void RefreshTokens()
      {
        LicenseModuleType exclusiveModuleType = m_exclusiveToken != null
                                                  ? m_exclusiveToken.LicenseType
                                                  : LicenseModuleType.NoValue;

        FreeTokens();
        m_licenseChecker.UpdateLicenseFile(LANGUAGE);
        InitializeTokens(exclusiveModuleType);
      }

      /// <summary>
      /// Mirrors IsProjectTypeLicensed: an enabled main extension means not demo, NoValue types use
      /// the core token, and a missing or mismatched exclusive token reports false.
      /// </summary>
      public bool IsDemoLicense(ProjectTypes projectType)
      {
        if (GetFogMainExtension(m_extension.m_application).IsEnabled)
          return false;

        LicenseModuleType moduleType = GetModuleTypeForProject(projectType);

        if (moduleType == LicenseModuleType.NoValue)
          return m_coreToken.IsDemoMode;

        if (m_exclusiveToken == null || m_exclusiveToken.LicenseType != moduleType)
          return false;

        return m_exclusiveToken.IsDemoMode;
      }

      private LicenseModuleType GetModuleTypeForProject(ProjectTypes projectType)
      {
        return m_extension.m_configurationManager.GetModuleTypeForProject(projectType);
      }

      /// <summary>
      /// Tokens are released before the checker's sessions are terminated.
      /// </summary>
      public void Dispose()
      {
        FreeTokens();

        if (m_licenseChecker != null)
          m_licenseChecker.TerminateAllLicenseSession();
      }
    }

    /// <summary>
    /// Answers every query as unlicensed, demo and Invalid with an empty description, and its
    /// dialogs do nothing. The constructor installs it until Startup succeeds, and Shutdown
    /// installs it again.
    /// </summary>
    private sealed class LicenseRejectProxy : ILicenseProxy
    {
      public bool IsProjectTypeLicensed(ProjectTypes projectType)
      {
        return false;
      }

      public ILicenseStatus RequestExclusiveLicense(ProjectTypes projectType)
      {
        return GetLicenseStatus(projectType);
      }

      public ILicenseStatus GetLicenseStatus(ProjectTypes projectType)
      {
        return new LicenseStatus
                 {
                   Module = LicenseModuleType.NoValue,
                   LicenseType = FogLicenseType.Invalid,
                   LicenseDescription = string.Empty
                 };
      }

      public void ShowLicenseDialog()
      {
      }

      public void ShowLicenseInfoDialog()
      {
      }

      public bool IsDemoLicense(ProjectTypes projectType)
      {
        return true;
      }

      public string LicenseVersion
      {
        get { return string.Empty; }
      }
    }

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="BelnoTra"/> class.
    /// </summary>
    public BelnoTra()
    {
      // Any failure here goes only to the trace output, so the object still exists for COM.
      // m_fogApplication may then be null, which Startup checks.
      try
      {
        License = new LicenseRejectProxy();
        var factory = new FogApplicationFactory();

        m_fogApplication = factory.CreateApplication(this);

        FOGLogger.Log("Extension object is created", ActiveLoggerFlags.ALL);
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.ToString());
      }
    }

    #region IExtension Members

    public string Name
    {
      get { return "FOG Extension"; }
    }

    // Shutdown
    public void Shutdown()
    {
      // Each release step below has its own try block, so one failure does not skip the rest.
      FOGLogger.Log("Extension has been shut down", ActiveLoggerFlags.ALL);
      try
      {
        if (License != null && License is IDisposable)
          ((IDisposable)License).Dispose();
        // Replacing the disposed proxy keeps License pointing at an object whose methods answer
        // without touching released tokens.
        License = new LicenseRejectProxy();
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.ToString());
      }
      
      try
      {
        if (Editor != null)
          Editor.Dispose();
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.ToString());
      }

      try
      {
        if (m_documentEvents != null)
          m_documentEvents.Release();
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.ToString());
      }
      
      try
      {
        if (m_activeViewEvents != null)
          m_activeViewEvents.Release();
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.ToString());
      }
      
      // m_application, m_fogApplication and m_initialized are not cleared here.
      m_buttonManager          = null;
      m_configurationManager   = null;
      m_defaultSettingsManager = null;
      m_profileManager         = null;
      m_projectRepository      = null;
      m_visualizer             = null;
    }

    // Startup
    public void Startup(ref object initializationData)
    {
      // While Startup runs, the m_enabled-gated accessors return their fields instead of null. The
      // finally block restores the earlier value, so after a first Startup the flag is false again
      // until the State setter enables it.
      bool enable = m_enabled;

      m_enabled = true;

      try
      {
        // Set first so that the resource messages used by later steps and error texts follow the
        // culture chosen by FogCultureProvider.
        Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();

        FOGLogger.Log("Extension has been initialized", ActiveLoggerFlags.ALL);


        // Try to get the app
        try
        {
          // A failed cast or editor lookup lands in the catch, which clears both the application
          // and the editor. Startup then continues without a visualizer or document events.
          m_application = (IApplication)initializationData;

          // As well try to get editor
          var esriEditor = (ESRI.ArcGIS.Editor.IEditor)m_application.FindExtensionByName("ESRI Object Editor");
          
          Editor = new FogProjectEditingContext(esriEditor, this);
        }
        catch
        {
          m_application = null;
          Editor = null; // Apparently it's ArcCatalog Extension. Well.
        }

        FOGLogger.Log("Extension got the application and editor", ActiveLoggerFlags.ALL);

        ////////////////////////////////////////////////////////
        // extension's configuration initialization
        try
        {
          m_configurationManager = new FogConfigurationManager(this);
        }
        catch (Exception ex)
        {
          // Each construction step wraps its failure with the application name and a resource
          // message. The outer catch shows that message, and m_initialized stays false.
          throw new Exception(ApplicationDescription.ApplicationName + " " +
                              Resources.ERROR_CANT_INITIALIZE_CONFIG, ex);
        }

        FOGLogger.Log("Extension configuration is in order", ActiveLoggerFlags.ALL);

        ////////////////////////////////////////////////////////
        // extension's core configuration loading
        try
        {
          m_configurationManager.LoadXmlConfiguration();
        }
        catch (Exception ex)
        {
          throw new Exception(ApplicationDescription.ApplicationName + " " +
                              Resources.ERROR_CANT_READ_CONFIG_XML, ex);
        }
        FOGLogger.Log("Extension XMLs are loaded", ActiveLoggerFlags.ALL);


        // buttonManager
        try
        {
          m_buttonManager = new FOGButtonManager(m_configurationManager);
        }
        catch (Exception ex)
        {
          throw new Exception(ApplicationDescription.ApplicationName + " " +
                              Resources.ERROR_CANT_READ_CONFIG_XML, ex);
        }

        FOGLogger.Log("Extension button manager is up", ActiveLoggerFlags.ALL);


        ////////////////////////////////////////////////////////
        // custom XML-configurable settings
        try
        {
          m_projectRepository = new FogProjectRepository(m_configurationManager);
          // Subscribing here lets UpdateApplicationUiCulture follow each change of current
          // project.
          m_projectRepository.OnCurrentProjectChanged += OnCurrentProjectChanged;
        }
        catch (Exception ex)
        {
          throw new Exception(ApplicationDescription.ApplicationName + " " +
                              Resources.ERROR_CANT_READ_CONFIG_XML, ex);
        }

        FOGLogger.Log("Project Repository created", ActiveLoggerFlags.ALL);

        try
        {
          // A failure is ignored, leaving m_defaultSettingsManager null, so Options returns null
          // when no project is current.
          m_defaultSettingsManager = new FogSettingManager(this);
        }
        catch (Exception)
        {
        }

        FOGLogger.Log("Setting manager is in order", ActiveLoggerFlags.ALL);

        if (m_application != null)
        {
          m_visualizer = new FOGSimpleVisualizer(m_application.hWnd);
          FOGLogger.Log("Visualizer is in order", ActiveLoggerFlags.ALL);

          //////////////////////////////////////////////////
          // document events
          SetUpDocumentEvent(m_application.Document);
        }

        try
        {
          // Must come after the configuration manager exists, since LicenseProxy reads it in its
          // constructor.
          License = new LicenseProxy(this);
        }
        catch (Exception ex)
        {
          throw new Exception(Resources.LICENSE_INITIALIZATION_EXCEPTION, ex);
        }

        m_fogApplication.CheckForApplicationUpdates();

        HelpFactory = DefaultHelpFactory.Instantiate(m_projectRepository, m_configurationManager);

        m_profileManager = new ProfileManager();
        m_profileManager.Initialize(this);

        FOGLogger.Log("Document events are initialized", ActiveLoggerFlags.ALL);

        if (m_fogApplication == null)
          throw new FogValidationException(Resources.CAN_T_FIND_APPLICATION_DEFINITION);

        // Reached only if every preceding step succeeded.
        m_initialized = true;
      }
      catch (FogValidationException fEx)
      {
        // A validation failure shows just its message, while any other exception below shows its
        // full text and explicitly clears m_initialized.
        if (m_application != null)
          CommonUtils.ShowWarningMessage(new ApplicationContext(m_application).ApplicationWnd, fEx.Message);
        else
          CommonUtils.ShowWarningMessage(null, fEx.Message);
      }
      catch (Exception ex)
      {
        if (m_application != null)
          CommonUtils.ShowWarningMessage(new ApplicationContext(m_application).ApplicationWnd, ex.ToString());
        else
          CommonUtils.ShowWarningMessage(null, ex.ToString());
        m_initialized = false;
      }
      finally
      {
        m_enabled = enable;
      }
    }

    #endregion

    private void OnCurrentProjectChanged()
    {
      UpdateApplicationUiCulture(m_projectRepository.CurrentProject);
    }

    /// <summary>
    /// Compares the UI culture before and after the provider applies the project's setting, and
    /// returns early when it is unchanged. This avoids refreshing command bars, button captions and
    /// XML configuration on every project switch.
    /// </summary>
    public void UpdateApplicationUiCulture(IFogProject project)
    {
      CultureInfo cultureBefore = FogCultureProvider.GetUiCulture();

      FogCultureProvider.UpdateUiCulture(project);

      CultureInfo cultureAfter = FogCultureProvider.GetUiCulture();

      if (cultureBefore.Equals(cultureAfter))
        return;

      // Both resource classes get the new culture before the command bars are refreshed, so the
      // refreshed captions are read in that culture.
      Common.Properties.Resources.Culture = FogCultureProvider.GetUiCulture();
      Extension.Properties.Resources.Culture = FogCultureProvider.GetUiCulture();

      FogCultureProvider.UpdateCommandsOnCommandBars(ApplicationContext.Current,
                                                     new[]
                                                         {
                                                           //Menu
                                                           "e675815b-6cdb-4d99-8fd5-e57aca7426cb",
                                                           //Buttons
                                                           "0aba3f10-21bb-4bba-b5c1-b08601768125",
                                                           "EF8BA41D-CBC4-4b3e-835D-8E68B9BE99EC",
                                                           "33339D34-90B2-405e-8B57-D01D995E2640",
                                                           "0FF391C6-A1E0-4bb2-B428-14D26EB10D68",
                                                           "6693D4F3-6260-4695-886C-9A95ACE5B62D",
                                                           "D8305834-8752-4934-B0EE-DB8D6102F28D",
                                                           "62F48D0F-09A2-4530-8FCA-1D1F84B287CB",
                                                           "AF5ECF3B-B3F3-4f8f-9712-67B952D2CCCC",
                                                           "312CAA8F-91B7-48c5-825C-779172A48BFC",
                                                           "8184DDBF-D0F2-4d50-B20F-FB954906E7CF",
                                                           "E4B82ACE-8A26-48fc-BF92-3997097645BF",
                                                           "59DE6299-8CAB-4315-9065-AB5016B67866",
                                                           "CF20BA42-C53D-47fb-8DD9-EB38294662C7",
                                                           "981EB2C7-2C2F-4309-936C-653FB227FB0A",
                                                           "4CC73037-1CC3-41cd-8B0E-9912BDEBB64A",
                                                           "3F828A1B-DA20-4998-B70B-078E86E517E1",
                                                           "0956F786-0BC2-4d62-8754-CF9B4BD75570",
                                                           "6445FA2A-2F1A-4628-A218-667590A0F824",
                                                           "95103F7B-C528-4c8c-8402-2781581C1FAB"
                                                         });

      FogCultureProvider.UpdateCommmand(ApplicationContext.Current,
                                        "D978C348-DECB-4458-B88E-5720E31A215A");

      m_buttonManager.UpdateCommandCulture();
      m_configurationManager.UpdateXmlConfiguration ();
    }

    private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
    {
      return null;
    }

    /// <summary>
    /// Creates the document event wrapper and subscribes the extension's handlers. It then creates
    /// the active-view wrapper that the handlers later rebind with ChangeDocument.
    /// </summary>
    private void SetUpDocumentEvent(IDocument document)
    {
      m_documentEvents = new FogDocumentEvents(document);

      m_documentEvents.NewDocument += OnNewDocument;
      m_documentEvents.OpenDocument += OnOpenDocument;
      m_documentEvents.BeforeCloseDocument += OnBeforeCloseDocument;

      m_documentEvents.ActiveViewChanged += OnActiveViewChanged;

      m_activeViewEvents = new FOGActiveViewEvents(document);
    }

    /// <summary>
    /// Checks licensing for ProjectTypes.Unknown and treats an exception as unlicensed. An
    /// unlicensed result sets State to esriESUnavailable, which runs the setter's disable path, and
    /// returns before the repository sees the new document.
    /// </summary>
    private void OnNewDocument()
    {
      bool isLicensed = false;
      try
      {
        isLicensed = License.IsProjectTypeLicensed(ProjectTypes.Unknown);
      }
      catch (Exception)
      {
      }

      if (!isLicensed)
      {
        State = esriExtensionState.esriESUnavailable;
        return;
      }

      ((FogProjectRepository)m_projectRepository).OnNewDocument();

      // After the repository has handled the document, the toolbars are refreshed and active-view
      // events are pointed at the host's current document.
      UpdateExistingToolbars();
        
      m_activeViewEvents.ChangeDocument(m_application.Document);
    }

    /// <summary>
    /// Same license gate and sequence as OnNewDocument, but forwarded to the repository's open
    /// handler.
    /// </summary>
    private void OnOpenDocument()
    {
      bool isLicensed = false;
      try
      {
        isLicensed = License.IsProjectTypeLicensed(ProjectTypes.Unknown);
      }
      catch (Exception)
      {
      }

      if (!isLicensed)
      {
        State = esriExtensionState.esriESUnavailable;

        return;
      }

      ((FogProjectRepository)m_projectRepository).OnOpenDocument();

      UpdateExistingToolbars();

      m_activeViewEvents.ChangeDocument(m_application.Document);
    }

    /// <summary>
    /// The repository's boolean result is returned unchanged to the document event source.
    /// </summary>
    private bool OnBeforeCloseDocument()
    {
      return ((FogProjectRepository)m_projectRepository).OnBeforeCloseDocument();
    }

    private void OnActiveViewChanged()
    {
      m_activeViewEvents.ChangeDocument(m_application.Document);
    }

    #region IBelnoTra Members

    public string Description
    {
      get { return ApplicationDescription.ApplicationDescription; }
    }

    public string ProductName
    {
      get { return ApplicationDescription.ProductName; }
    }

    [XmlIgnore]
    public esriExtensionState State
    {
      get
      {
        Common.FOGLogger.Log("Extension state has been set", ActiveLoggerFlags.ALL);
        // Reports esriESDisabled until Startup has fully succeeded, whatever value was last set.
        return m_initialized ? m_extState : esriExtensionState.esriESDisabled;
      }
      set
      {
        Common.FOGLogger.Log("Extension state has been requested", ActiveLoggerFlags.ALL);
        try
        {
          bool isLicensed = false;

          try
          {
            isLicensed = License.IsProjectTypeLicensed(ProjectTypes.Unknown);
          }
          catch (Exception)
          {
          }

          Common.FOGLogger.Log("Main extension is enabled:" + isLicensed, ActiveLoggerFlags.ALL);

          // An unlicensed extension stores esriESUnavailable regardless of the requested value.
          // For example, setting esriESEnabled without a license stores Unavailable and takes the
          // disable branch below.
          m_extState = isLicensed ? value : esriExtensionState.esriESUnavailable;

          // Before initialization only m_extState changes, since the services to tear down may not
          // exist.
          if (m_initialized)
          {
            if (value == esriExtensionState.esriESEnabled && isLicensed != false)
              m_enabled = true;
            else
            {
              // Disabling clears the host's current tool, logs off the configuration,
              // resynchronises button enable states and hides the current project's
              // longitudinal-section editor window.
              m_enabled = false;

              // Close editor
              if (m_application != null)
                m_application.CurrentTool = null;

              // Close configuration
              m_configurationManager.Logoff();

              // Synchronize buttons states
              if (m_buttonManager != null)
                m_buttonManager.SynchronizeButtonsEnableState();

              if (m_projectRepository != null && m_projectRepository.CurrentProject != null)
                m_projectRepository.CurrentProject.Structure.LongitudinalSections.EditorDockableWindow?.Show(false);
            }
          }
          Common.FOGLogger.Log("Extension state has been returned", ActiveLoggerFlags.ALL);
        }
        catch(Exception){}
      }
    }
    
    bool IBelnoTra.Enabled
    {
      get { return m_enabled; }
    }

    /// <summary>
    /// Private setter: only the constructor, Startup and Shutdown swap the proxy.
    /// </summary>
    public ILicenseProxy License { get; private set; }

    IApplication IBelnoTra.Application
    {
      get { return m_application; }
    }

    public IFogDocumentEvents DocumentEvents
    {
      // Returns null unless enabled.
      get { return m_enabled ? m_documentEvents : null; }
    }

    public IFogActiveViewEvents ActiveViewEvents
    {
      get { return m_activeViewEvents; }
    }

    public IFogProjectEditingContext Editor { get; private set; }

    IFogButtonManager IBelnoTra.ButtonManager
    {
      get { return m_buttonManager; }
    }

    IFogConfigurationManager IBelnoTra.ConfigurationManager
    {
      get { return m_enabled ? m_configurationManager : null; }
    }

    public IFogProfileManager ProfileManager
    {
      get { return m_enabled ? m_profileManager : null; }
    }

    IFogProjectRepository IBelnoTra.ProjectRepository
    {
      get { return m_enabled ? m_projectRepository : null; }
    }

    public IFogVisualizer Visualizer
    {
      get { return m_visualizer; }
    }

    /// <summary>
    /// When enabled, returns the current project's settings manager if a project is open, otherwise
    /// the default one created in Startup, which may be null. When disabled it returns null.
    /// </summary>
    IFogSettingsManager IBelnoTra.Options
    {
      get
      {
        if (m_enabled)
        {
          if (m_projectRepository.CurrentProject != null)
            return m_projectRepository.CurrentProject.SettingsManager;

          return m_defaultSettingsManager;
        }

        return null;
      }
    }

    /// <summary>
    /// Set in Startup from the project repository and configuration manager; null until then.
    /// </summary>
    public IHelpFactory HelpFactory { get; private set; }

    #endregion

    #region IBelnoTra Members

    public void ShowAbout()
    {
      m_fogApplication.ShowAbout(this);
    }

    #endregion

    #region IBelnoTra Members

    public IFogApplicationDescription ApplicationDescription
    {
      get { return m_fogApplication.Description; }
    }

    public IFogApplication FogApplication
    {
      get { return m_fogApplication; }
    }

    #endregion

    /// <summary>
    /// Does nothing unless enabled. Each command is looked up before being added, so repeated
    /// document opens do not insert duplicates on the Browse toolbar or in the Help menu.
    /// </summary>
    private void UpdateExistingToolbars()
    {
      // Refresh browse toolbar
      if (m_enabled)
      {
        var browseToolbar = ApplicationContext.Current.GetCommandItem(
          "esriArcMapUI.BrowseToolBar", true, true, -1) as ICommandBar;

        if (browseToolbar != null)
        {
          var zoomExtentsCommandId = new UIDClass { Value = "FOG.Extension.ZoomFullExtent" };
          var zoomCommand = browseToolbar.Find(zoomExtentsCommandId);
          if (zoomCommand == null)
            browseToolbar.Add(zoomExtentsCommandId, ref CommonUtils.Missing);
        }

        // Refresh default arcmap menu
        var mapMenu = ApplicationContext.Current.GetCommandItem(
          "esriArcMapUI.MxMenuBar", true, true, -1) as ICommandBar;

        if (mapMenu != null)
        {
          var helpMenuId = new UIDClass { Value = "esriArcMapUI.MxHelpMenu" };
          // The boolean asks Find to search nested bars, so the Help menu is found inside the main
          // menu bar.
          var helpMenuCmd = mapMenu.Find(helpMenuId, true) as ICommandBar;

          if (helpMenuCmd != null)
          {
            var fogExtAboutCommandId = new UIDClass { Value = "FOG.Extension.Base.AboutCommand" };
            var fogExtAboutCommand = helpMenuCmd.Find(fogExtAboutCommandId);
            if (fogExtAboutCommand == null)
              helpMenuCmd.Add(fogExtAboutCommandId, ref CommonUtils.Missing); 

            var fogExtHelpCommandId = new UIDClass { Value = "FOG.Extension.Base.HelpCommand" };
            var fogExtHelpCommand = helpMenuCmd.Find(fogExtHelpCommandId);
            if (fogExtHelpCommand == null)
            {
              // Unlike the About command, the Help command is added with an explicit position of
              // 0, passed as the index argument of ICommandBar.Add.
              object localMissing = 0;

              helpMenuCmd.Add(fogExtHelpCommandId, ref localMissing);
            }
          }
        }
      }
    }

    #region COM Registration Function(s)

    /// <summary>
    /// Invoked during COM registration. The doubled braces in the format string are escapes, so the
    /// default GUID text is wrapped in single braces, giving
    /// HKEY_CLASSES_ROOT\CLSID\{dc1ca568-2759-4c1e-93a4-36328c60f616} for this class. The key is
    /// registered under both component categories.
    /// </summary>
    [ComRegisterFunction()]
    [ComVisible(false)]
    public static void RegisterFunction(Type t)
    {
      string category = String.Format(@"HKEY_CLASSES_ROOT\CLSID\{{{0}}}", t.GUID);
      MxExtension.Register(category);
      GxExtensions.Register(category);
    }

    [ComUnregisterFunction()]
    [ComVisible(false)]
    public static void UnregisterFunction(Type t)
    {
      // Builds the same key as RegisterFunction and removes it from both categories.
      string category = String.Format(@"HKEY_CLASSES_ROOT\CLSID\{{{0}}}", t.GUID);
      MxExtension.Unregister(category);
      GxExtensions.Unregister(category);
    }

    #endregion

    #region IPersistVariant Members

    /// <summary>
    /// Reads nothing from the stream and only releases its COM reference; failures go to the trace
    /// output.
    /// </summary>
    public void Load(IVariantStream stream)
    {
      try
      {
        CommonUtils.ReleaseComObject(stream);
      }
      catch (Exception e)
      {
        Trace.WriteLine(e.ToString());
      }
    }

    /// <summary>
    /// Releases the stream without writing to it, then signals a document save through the document
    /// event wrapper when one exists.
    /// </summary>
    public void Save(IVariantStream stream)
    {
      try
      {
        CommonUtils.ReleaseComObject(stream);

        if (m_documentEvents != null)
          ((FogDocumentEvents)m_documentEvents).OnSaveDocument();
      }
      catch (Exception e)
      {
        Trace.WriteLine(e.ToString());
      }
    }

    public UID ID
    {
      get
      {
        UID uid = new UIDClass();
        // The "B" format wraps the class GUID in braces, the form UID.Value takes.
        uid.Value = GetType().GUID.ToString("B");

        return uid;
      }
    }

    #endregion
  }
}
