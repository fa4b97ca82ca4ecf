/*
 * Implements an abstract base for a COM-registered ArcMap extension. The constructor builds the
 * application object, and `Startup` then creates the editing context, configuration, button,
 * project, settings, licence and profile objects in a fixed order. The extension is marked
 * initialized only if every required step succeeds. Document events from `BelnoTraEvents` go to
 * the project repository and, while the extension is enabled, to a UI initializer supplied by the
 * subclass. Licensing goes through a nested proxy: a rejecting proxy is in place until `Startup`
 * installs a real one that wraps the licence checker and a single exclusive token, and the
 * rejecting proxy is put back after `Shutdown`.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Xml.Serialization;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Common.ArcGisSystem.Events;
using FOG.GraphControls;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.ProjectCore;
using FOG.Project.ProjectManagement;
using FOG.Project.Settings.Manager;
using Fog.Application;

namespace Fog.Extension
{
    /// <summary>
    /// Marker read by `RegisterFunction` and `UnregisterFunction` to decide whether a concrete type
    /// is registered in the `MxExtension` component category; it is not inherited, so each concrete
    /// class must carry it itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class FogMxExtensionAttribute : Attribute
    {
    }

    /// <summary>
    /// Marker that selects registration in the `GxExtensions` component category. A class may carry
    /// this, the Mx marker, both or neither, and each one is checked separately.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class FogGxExtensionAttribute : Attribute
    {
    }

    /// <summary>
    /// ArcMap extension
    /// </summary>
    public abstract class BelnoTra : IExtension, IExtensionConfig, IPersistVariant, IBelnoTra
    {
        #region Fields       
        private IFogButtonManager m_buttonManager;
        private IFogProjectRepository m_projectRepository;
        private IFogConfigurationManager m_configurationManager;
        private IApplication m_application;
        /// <summary>
        /// Last state requested through the `State` setter. It is reported only once
        /// `m_initialized` is true; until then `State` reads as disabled.
        /// </summary>
        private esriExtensionState m_extState = esriExtensionState.esriESDisabled;
        /// <summary>
        /// Backs `IBelnoTra.Enabled` and gates `ProfileManager` and `Options`. `Startup` forces it
        /// to true temporarily and the `State` setter changes it.
        /// </summary>
        private bool m_enabled;
        /// <summary>
        /// Set to true only at the very end of a fully successful `Startup`. Every side effect of
        /// the `State` setter and every enabled check in the document handlers depends on it.
        /// </summary>
        private bool m_initialized;
        private IFogVisualizer m_visualizer;
        private IFogSettingsManager m_defaultSettingsManager;
        private IFogProfileManager m_profileManager;
        private BelnoTraEvents m_extensionEvents;
        private FogArcMapUiInitializer m_arcMapUiInitializer;
        /// <summary>
        /// Always written through the `License` setter, which accepts only the nested proxy types.
        /// </summary>
        private ILicenseProxy m_license;

        #endregion
       


        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        protected BelnoTra()
        {
            // Any failure here leaves `FogApplication` null. A loading exception is kept so that
            // `Startup` can rethrow it and show it to the user once a window is available.
            try {
                //By default there is no license
                License = new LicenseRejectProxy();

                //Make application first!
                var factory = new FogApplicationFactory();
                // `FogApplication` has only a getter, so the constructor is the only place it can
                // be assigned; every later use of `ApplicationDescription` depends on this call.
                FogApplication = factory.CreateApplication();
            }
            catch (Fog.Application.FogApplicationLoadingException ae) {
                // Kept instead of thrown because the constructor runs at COM creation time;
                // `Startup` checks it first and throws it into its own error handling.
                ApplicationLoadingException = ae;
                Trace.WriteLine(ae.ToString());
            }
            catch (Exception e) {
                Trace.WriteLine(e.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Called once, as the last step of a successful `Startup`. Its result is used only on
        /// paths that require the extension to be initialized and enabled, so it is never needed
        /// before then.
        /// </summary>
        protected abstract FogArcMapUiInitializer CreateArcMapUiInitializer();

        #region IExtension Members

        /// <summary>        
        /// Called when the extension is loaded.
        /// Initialize the necessary variables with reference to the application.
        /// </summary>                        
        public void Startup(ref object initializationData)
        {
            //Remember the latest enable state
            bool enabled = m_enabled;
            // Forces the enabled flag on for the duration of `Startup`, so `ProfileManager` and
            // `Options` return their objects rather than null while initialization runs. The
            // `finally` block puts back whatever value the flag held before.
            m_enabled = true;
            try {
                // Rethrows the failure kept by the constructor. It is not a
                // `FogValidationException`, so it lands in the general catch, which shows an error
                // and leaves the extension uninitialized.
                if (ApplicationLoadingException != null) {
                    throw ApplicationLoadingException;
                }

                // The UI culture is set before any resources or windows are created below, so
                // messages from the later steps use the chosen language.
                Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
                // A failed cast throws into the general catch. A null value passes, and the later
                // `m_application != null` checks then skip the visualizer and event wiring.
                m_application = (IApplication)initializationData;

                // Runs before `FogApplication` is checked, so the event emitter factory is
                // installed even when startup stops with the validation warning below.
                InitializeLegacyDataSupport();

                // This happens when the constructor failed with something other than a loading
                // exception. It takes the warning path, and `m_initialized` stays false.
                if (FogApplication == null) {
                    throw new FogValidationException(Resources.CAN_T_FIND_APPLICATION_DEFINITION);
                }
                
                // Any failure, including the cast to `IEditor` when the named extension is missing
                // or of another type, leaves `Editor` null instead of stopping startup.
                try {
                    // Находим расширение, которое будет управлять редактированием! 
                    var editor = (IEditor)m_application.FindExtensionByName("ESRI Object Editor");
                    Editor = new FogProjectEditingContext(editor, this);
                }
                catch {
                    Editor = null;
                }

                // Создадим менеджер настроек проектов.
                try {
                    // The configuration manager must exist before the button manager, project
                    // repository and help factory, because each of those receives it.
                    m_configurationManager = new FogConfigurationManager(this);
                }
                catch (Exception e) {
                    // Wrapped with the product name so the general catch shows a readable message;
                    // `m_initialized` is then reset to false.
                    throw new Exception(ApplicationDescription.ApplicationName + " " + Resources.ERROR_CANT_INITIALIZE_CONFIG, e);
                }

                try {
                    m_buttonManager = new FogButtonManager(m_configurationManager);
                }
                catch (Exception e) {
                    throw new Exception(ApplicationDescription.ApplicationName + " " + Resources.ERROR_CANT_READ_CONFIG_XML, e);
                }           

                try {
                    m_projectRepository = new FogProjectRepository(m_configurationManager);
                }
                catch (Exception e) {
                    throw new Exception(ApplicationDescription.ApplicationName + " " + Resources.ERROR_CANT_READ_CONFIG_XML, e);
                }

                try {
                    // A failure is ignored, leaving `m_defaultSettingsManager` null, so `Options`
                    // then returns null whenever no project is open.
                    m_defaultSettingsManager = new FogSettingManager(this);
                }
                catch (Exception) {
                    // we can continue without default configuration.
                }

                // выполним отложенную инициализацию контролов
                if (m_application != null) {
                    // `m_extensionEvents` is created only on this path. Without an application,
                    // `DocumentEvents` and `ActiveViewEvents` have nothing to read from.
                    m_visualizer = new FOGSimpleVisualizer(m_application.hWnd);

                    // Subscribes the repository handlers. `Shutdown` undoes this through
                    // `UnwireExtensionEvents`.
                    WireUpExtensionEvents();
                }


                try {
                    // Replaces the rejecting proxy installed by the constructor. The new proxy
                    // immediately sets its language and initializes the checker.
                    IManagingLicenseChecker manager = FogApplication.Licensing.CreateLicenseChecker();

                    // update language at first time
                    License = new LicenseProxy(this, manager);

                    string message;
                    // An invalid licence file name only produces an error message; startup
                    // continues with the licence proxy already in place.
                    if (!manager.LicenceFileNameIsValid(out message)) {
                        CommonUtils.ShowErrorMessage(m_application != null ? new ApplicationContext(m_application).ApplicationWnd : null, message);
                    }
                }
                catch (Exception e) {
                    // Any licensing failure is wrapped and ends startup through the general catch,
                    // before the XML configuration is loaded.
                    throw new Exception(Resources.LICENSE_INITIALIZATION_EXCEPTION, e);
                }
                ((IFogApplicationLifeCycle)FogApplication).OnExtensionInitializing(this);

                // Called again after `OnExtensionInitializing`, so the licence language follows
                // the culture as it stands at this point. On the rejecting proxy it does nothing.
                License.SetLanguage();

                CommonUtils.LicenceInfo = License.LicenseVersion;
                // Теперь можно спокойно подгружать настройки
                try {
                    // The XML configuration is loaded only after the licence proxy and its
                    // language exist. A failure here aborts the rest of initialization.
                    m_configurationManager.LoadXmlConfiguration();
                }
                catch (Exception e) {
                    throw new Exception(ApplicationDescription.ApplicationName + " " + Resources.ERROR_CANT_READ_CONFIG_XML, e);
                }

                // проверяем обновления приложения
                try {
                    // Failures of the update check are shown to the user but do not stop startup.
                    FogApplication.Version.CheckForApplicationUpdates();
                }
                catch (Exception e) {
                    CommonUtils.ShowUnknownErrorMessage(m_application != null ? new ApplicationContext(m_application).ApplicationWnd : null, e);
                }

                // Cоздадим менеджер документации.
                HelpFactory = DefaultHelpFactory.Instantiate(m_projectRepository, m_configurationManager);

                // The profile manager receives this extension during `Initialize`. While startup
                // runs, `ProfileManager` returns it because `m_enabled` is forced on.
                m_profileManager = new ProfileManager();
                m_profileManager.Initialize(this);

                m_arcMapUiInitializer = CreateArcMapUiInitializer();

                // Reached only if no step above threw. From here on, `State` reports the stored
                // value instead of disabled.
                m_initialized = true;

            }
            catch (FogValidationException e) {
                // Validation failures show a warning only. `m_initialized` is never set on this
                // path, so the extension stays reported as disabled.
                CommonUtils.ShowWarningMessage(m_application != null ? new ApplicationContext(m_application).ApplicationWnd : null, e.Message);
            }
            catch (Exception e) {
                CommonUtils.ShowUnknownErrorMessage(m_application != null ? new ApplicationContext(m_application).ApplicationWnd : null, e);
                m_initialized = false;
            }
            finally
            {
                //Restore the enable state
                m_enabled = enabled;
            }
        }

        /// <summary>
        /// Применяет или удаляет функции совместимости к прошлым версиям.
        /// </summary>
        private void InitializeLegacyDataSupport()
        {
            // Installs this program's own context event factory as the default emitter factory.
            FogContextEventFactoryProvider.Default.InitializeEmitterFactory(new FogOwnContextEventFactory());
        }

        /// <summary>
        /// Called when the extension is shutdown.
        /// </summary>
        public void Shutdown()
        {
            // Each shutdown step has its own try block, so a failure in one is only traced and the
            // steps after it still run.
            try
            {
                // Сообщает о завершении работы приложения.
                ((IFogApplicationLifeCycle)FogApplication)?.OnExtensionShutdown();
            }
            catch (Exception e) {
                // A null `FogApplication` is skipped by the null-conditional call; only exceptions
                // thrown from the notification reach this catch.
                Trace.WriteLine(e.ToString());
            }
            // The real proxy is disposed, which frees its token and ends license sessions. A fresh
            // rejecting proxy replaces it so the `License` getter keeps passing its type check and
            // reports nothing as licensed.
            try
            {
                // Освобождаем лицензии
                (License as IDisposable)?.Dispose();
                // Когда снова будет необходимо проверять - создаём новый глупый провайдер
                License = new LicenseRejectProxy();
            }
            catch (Exception e) {
                Trace.WriteLine(e.ToString());
            }
            // `Editor` may be null when the object editor could not be found; the null-conditional
            // call then does nothing.
            try {
                ((IDisposable)Editor)?.Dispose();
            }
            catch (Exception e) {
                Trace.WriteLine(e.ToString());
            }
            try {
                // Unsubscribes the document handlers before the managers below are cleared, so no
                // event reaches a handler that uses a null repository.
                UnwireExtensionEvents();
            }
            catch (Exception e) {
                Trace.WriteLine(e.ToString());
            }

            // Clearing these fields makes the interface getters return null after shutdown;
            // `m_initialized` and `m_application` keep their values.
            m_buttonManager = null;
            m_configurationManager = null;
            m_defaultSettingsManager = null;
            m_profileManager = null;
            m_projectRepository = null;
            m_visualizer = null;
        }

        static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            return null;
        }

        private void WireUpExtensionEvents()
        {
            // The events object is given this extension and must be initialized before its
            // `ExternalDocumentEvents` is read for subscribing.
            m_extensionEvents = new BelnoTraEvents(this);
            m_extensionEvents.Initialize();

            var events = m_extensionEvents.ExternalDocumentEvents;
            events.NewDocument += OnNewDocument;
            events.OpenDocument += OnOpenDocument;
            events.CloseDocument += OnCloseDocument;
            events.BeforeCloseDocument += OnBeforeCloseDocument;
        }

        private void UnwireExtensionEvents()
        {
            // Returns at once when events were never wired, for example when `Startup` had no
            // application or failed before this step.
            if (m_extensionEvents == null) return;

            var events = m_extensionEvents.ExternalDocumentEvents;
            if (events != null) {
                events.NewDocument -= OnNewDocument;
                events.OpenDocument -= OnOpenDocument;
                events.CloseDocument -= OnCloseDocument;
                events.BeforeCloseDocument -= OnBeforeCloseDocument;
            }

            // The events object is disposed and cleared only after the handlers are detached, so a
            // second call returns at the null check.
            m_extensionEvents.Dispose();
            m_extensionEvents = null;
        }

        /// <summary>
        /// При создании документа ArcMap пытается выполнить загрузку проекта.
        /// </summary>
        private void OnNewDocument()
        {
            // The UI initializer runs only when `State` reads enabled, which also requires
            // `m_initialized`, so it is never reached with `m_arcMapUiInitializer` still null.
            if (State == esriExtensionState.esriESEnabled) {
                m_arcMapUiInitializer.Perform();
            }

            ((FogProjectRepository)m_projectRepository).OnNewDocument();
        }

        /// <summary>
        /// При открытии документа ArcMap пытается выполнить загрузку проекта.
        /// </summary>
        private void OnOpenDocument()
        {
            // Same rule as for a new document: the UI is refreshed only when the extension is
            // enabled, while the repository is notified in every case.
            if (State == esriExtensionState.esriESEnabled) {
                m_arcMapUiInitializer.Perform();
            }
            ((FogProjectRepository)m_projectRepository).OnOpenDocument();
        }

        /// <summary>
        /// Обработка события перед закрытием документа.
        /// </summary>
        /// <returns>True, если проект не закрыли, false иначе</returns>
        private bool OnBeforeCloseDocument()
        {
            // Passes on the repository's answer unchanged. The cast works because `Startup` always
            // creates a `FogProjectRepository`.
            return ((FogProjectRepository)m_projectRepository).OnBeforeCloseDocument();
        }


        /// <summary>
        /// При закрытии документа необходимо закрыть существующий проект.
        /// </summary>
        private void OnCloseDocument()
        {
            ((FogProjectRepository)m_projectRepository).OnCloseDocument();
        }

        #endregion

        #region IExtensionConfig Members

        /// <summary>
        /// Gets a short description of the extension.
        /// </summary>
        public string Description
        {
            // Read from the application description, so it depends on `FogApplication` having been
            // created by the constructor.
            get { return ApplicationDescription.ApplicationDescription; }
        }

        /// <summary>
        /// Gets the name of the extension.
        /// </summary>
        public abstract string Name
        {get;}

        /// <summary>
        /// Gets product name.
        /// </summary>
        public string ProductName
        {
            // Same source as `Description`, and it needs a non-null `FogApplication` too.
            get { return ApplicationDescription.ProductName; }
        }

        /// <summary>
        /// This extension is initialized and ready to use.
        /// </summary>
        [XmlIgnore]
        public esriExtensionState State
        {
            get
            {
                // Reports disabled until `Startup` finishes successfully, whatever value the
                // setter has stored.
                if (!m_initialized)
                    return esriExtensionState.esriESDisabled;
                return m_extState;
            }
            set
            {
                // нужно обязательно обернуть в try catch, чтобы поймать ошибки доступа и остаться в целостном состоянии
                try
                {
                    // The requested value is stored even before initialization. The side effects
                    // below run only when `m_initialized` is true.
                    m_extState = value;
                    if (m_initialized)
                    {
                        if (value == esriExtensionState.esriESEnabled)
                        {
                            m_enabled = true;

                            // The UI is updated now only if the host application reports it has
                            // finished initializing. Otherwise the next `OnNewDocument` or
                            // `OnOpenDocument` call performs it while the extension is enabled.
                            if (m_application is IApplicationStatus statusApp && statusApp.Initialized)
                            {
                                m_arcMapUiInitializer.Perform();
                            }
                        }
                        else
                        {
                            // Clearing this makes `ProfileManager` and `Options` return null while
                            // the extension is disabled.
                            m_enabled = false;

                            // Объекты менеджер кнопок и репозиторий проектов
                            // в этом месте мы не очищаем.
                            if (m_application != null)
                                m_application.CurrentTool = null;

                            // Logging off can fail with an access error; the UI is refreshed in
                            // both cases so buttons and windows match the disabled state.
                            try
                            {
                                ((IFogUserRepository)m_configurationManager).Logoff();
                                UpdateUiOnExtensionDisabling();
                            }
                            catch (UnauthorizedAccessException)
                            {
                                UpdateUiOnExtensionDisabling();
                                // The rethrown exception is absorbed by the outer catch, so
                                // callers of the setter never see it and the stored state stays as
                                // assigned.
                                throw;
                            }
                        }
                    }
                }
                catch (Exception) {} // необходимо только корректно отловить
                
            }
        }

        /// <summary>
        /// Used only by the disable path of the `State` setter. Each step is skipped when its
        /// manager, project or window is absent.
        /// </summary>
        private void UpdateUiOnExtensionDisabling()
        {
            // выполняет деактивацию кнопок
            m_buttonManager?.SynchronizeButtonsEnableState();

            // Закрываем окно редактирования ПП
            m_projectRepository?.CurrentProject?.Structure.LongitudinalSections.EditorDockableWindow?.Show(false);
            
        }

        /// <summary>
        /// Reflects `m_enabled`, which is also true for the whole of a running `Startup`, not only
        /// after an explicit enable.
        /// </summary>
        bool IBelnoTra.Enabled
        {
            get { return m_enabled; }
        }

        /// <summary>
        /// Интерфейс управления лицензиями
        /// </summary>
        public ILicenseProxy License
        {
            // Because `AnyLicenseProxy` is private, only types nested in this class can pass this
            // check; here those are `LicenseProxy` and `LicenseRejectProxy`.
            get
            {
                //Security check
                if (!(m_license is AnyLicenseProxy))
                {
                    throw new SecurityException("Current license checker is a forgery attempt");
                }

                return m_license;
            }
            private set
            {
                // Uses the same type rule as the getter, so any other `ILicenseProxy`
                // implementation is rejected when it is assigned.
                if (value != null && !(value is AnyLicenseProxy))
                {
                    throw new ArgumentOutOfRangeException("License can't be a custom implementation - one predefined ones can be used");
                }
                m_license = value;
            }
        }

        /// <summary>
        /// Gets the parent application.
        /// </summary>
        IApplication IBelnoTra.Application
        {
            get { return m_application; }
        }

        public IFogDocumentEvents DocumentEvents
        {
            // Valid only after `WireUpExtensionEvents` has run, which needs an application in
            // `Startup`, and before `Shutdown` clears the events object.
            get { return m_extensionEvents.ExternalDocumentEvents; }
        }

        public IFogActiveViewEvents ActiveViewEvents
        {
            get { return m_extensionEvents.ActiveViewEvents; }
        }

        /// <summary>
        /// Интерфейс контекста редактирования проекта.
        /// </summary>
        public IFogProjectEditingContext Editor { get; private set; }

        /// <summary>
        /// Получить объект менеджера контролов
        /// </summary>
        IFogButtonManager IBelnoTra.ButtonManager
        {
            get { return m_buttonManager; }
        }

        /// <summary>
        /// Получить объект менеджера конфигураций
        /// </summary>
        IFogConfigurationManager IBelnoTra.ConfigurationManager
        {
            get { return m_configurationManager; }
        }


        /// <summary>
        /// Получить объект менеджера профилей
        /// </summary>
        public IFogProfileManager ProfileManager
        {
            // Returns null while the extension is disabled, even though the manager still exists.
            get { return m_enabled ? m_profileManager : null; }
        }

        /// <summary>
        /// Получить объект репозитория проектов
        /// </summary>
        IFogProjectRepository IBelnoTra.ProjectRepository
        {
            get { return m_projectRepository; }
        }

        /// <summary>
        /// Gets the visualizer instance.
        /// </summary>
        public IFogVisualizer Visualizer
        {
            get { return m_visualizer; }
        }

        /// <summary>
        /// Gets current settings of the application.
        /// </summary>
        IFogSettingsManager IBelnoTra.Options
        {
            get
            {
                // Example: disabled gives null; enabled with no open project gives the default
                // settings manager, which may be null; enabled with a project gives that project's
                // own settings manager.
                return m_enabled ? m_projectRepository.CurrentProject == null ? m_defaultSettingsManager : m_projectRepository.CurrentProject.SettingsManager : null;
            }
        }

        /// <summary>
        /// Created during `Startup` from the project repository and the configuration manager; it
        /// stays null if startup failed earlier.
        /// </summary>
        public IHelpFactory HelpFactory { get; private set; }

        #endregion

        #region Метаданные приложения
        /// <summary>
        /// Метаданные приложения
        /// </summary>
        public IFogApplicationDescription ApplicationDescription
        {
            get { return FogApplication.Description; }
        }

        #endregion

        /// <summary>
        /// Null when the constructor's factory call failed; `Startup` then stops with a validation
        /// warning.
        /// </summary>
        public IFogApplication FogApplication { get; }

        private Fog.Application.FogApplicationLoadingException ApplicationLoadingException { get; }

        [ComRegisterFunction]
        [ComVisible(false)]
        public static void RegisterFunction(Type t)
        {
            // The tripled braces turn into literal braces around the GUID, giving a key of the
            // form `HKEY_CLASSES_ROOT\CLSID\{guid}` for the category helpers.
            string mxDoc = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", t.GUID);
            // Only attributes declared on the concrete registered type count, because both the
            // attributes and the lookup exclude inheritance.
            if (HasAttribute<FogMxExtensionAttribute>(t)) {
                MxExtension.Register(mxDoc);
            }
                
            if (HasAttribute<FogGxExtensionAttribute>(t)) {
                GxExtensions.Register(mxDoc);
            }
        }

        [ComUnregisterFunction]
        [ComVisible(false)]
        public static void UnregisterFunction(Type t)
        {
            // Builds the same key as `RegisterFunction`, so unregistration removes exactly the
            // categories that the type's markers selected.
            string mxDoc = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", t.GUID);
            if (HasAttribute<FogMxExtensionAttribute>(t)) {
                MxExtension.Unregister(mxDoc);
            }

            if (HasAttribute<FogGxExtensionAttribute>(t)) {
                GxExtensions.Unregister(mxDoc);
            }
        }

        private static bool HasAttribute<TAttribute>(Type t) where TAttribute : Attribute
        {
            // Returns true when at least one attribute of that exact type is declared directly on
            // `t`.
            return t.GetCustomAttributes(typeof(TAttribute), false).OfType<TAttribute>().Any();
        }

        #region IPersistVariant Members

        public void Load(IVariantStream stream)
        {
            try {
                // Nothing is read from the document stream; it is only released.
                CommonUtils.ReleaseComObject(stream);
            }
            catch (Exception e) {
                Trace.WriteLine(e.ToString());
            }
        }

        public void Save(IVariantStream stream)
        {
            try {
                CommonUtils.ReleaseComObject(stream);
                // Releases the stream without writing anything, then raises the save-document
                // notification if events were wired.
                m_extensionEvents?.InvokeOnSaveDocument();
            }
            catch (Exception e) {
                Trace.WriteLine(e.ToString());
            }
        }

        public UID ID
        {
            get
            {
                // The `B` format gives the GUID in braces, the form that the UID value takes here.
                return new UIDClass {Value = GetType().GUID.ToString("B")};
            }
        }

        #endregion

        /// <summary>
        ///  Статусы лицензии, необходимые, для корректного перезапуска лицензионной проверки.
        /// </summary>
        private class LicenseStatus : ILicenseStatus
        {
            #region Implementation of ILicenseStatus

            /// <summary>
            /// Null when the project type needs no licence module.
            /// </summary>
            public LicenseModuleType? Module { get; set; }

            public FogLicenseType LicenseType { get; set; }

            public string LicenseDescription { get; set; }

            #endregion
        }

        /// <summary>
        /// Базовый провайдер лицензирования, даеоющий ограниченный набор методов
        /// </summary>
        private abstract class AnyLicenseProxy
        {
            /// <summary>
            /// No-op by default, so the rejecting proxy can receive `SetLanguage` calls safely from
            /// `Startup`.
            /// </summary>
            public virtual void SetLanguage() { }
        }

        /// <summary>
        /// Прокса для доступа к функциям лицензии. 
        /// </summary>
        private sealed class LicenseProxy : AnyLicenseProxy, ILicenseProxy, IDisposable
        {
            private readonly BelnoTra m_extension;

            private readonly IManagingLicenseChecker m_licenseChecker;
            /// <summary>
            /// Holds at most one licence token at a time; every place that requests a new one frees
            /// the old one first.
            /// </summary>
            private ILicenseToken m_exclusiveToken;
            private LicenseLanguage m_language = LicenseLanguage.English;


            /// <summary>
            /// Конструктор
            /// </summary>
            public LicenseProxy(BelnoTra extension, IManagingLicenseChecker licenseChecker)
            {
                m_extension = extension;
                m_licenseChecker = licenseChecker;

                // The language is picked from the application culture before the checker is
                // initialized with it.
                SetLanguage();
                m_licenseChecker.Initialize(m_language);
            }

            /// <summary>
            /// Инициализирует токен.
            /// </summary>
            /// <param name="exclusiveModuleType"></param>
            private void InitializeToken(LicenseModuleType exclusiveModuleType)
            {
                m_exclusiveToken = m_licenseChecker.RequestDisposableLicense(exclusiveModuleType);
            }

            /// <summary>
            /// Освобождает токен (если он есть).
            /// </summary>
            private void FreeToken()
            {
                if (m_exclusiveToken != null)
                {
                    m_exclusiveToken.Dispose();
                    m_exclusiveToken = null;
                }
            }

            /// <summary>
            /// Получить эксклюзивную лицензию на проект
            /// </summary>
            /// <param name="projectType">Тип проекта</param>
            /// <returns>Статус лицензии. Не может быть null.</returns>
            public ILicenseStatus RequestExclusiveLicense(ProjectTypes projectType)
            {
                // Any token held for an earlier project is released before a new request, even
                // when the new type needs no module.
                FreeToken();

                LicenseModuleType? wanted = GetModuleTypeForProject(projectType);
                if (wanted != null) {
                    m_exclusiveToken = m_licenseChecker.RequestDisposableLicense(wanted.Value);
                }

                // The status is computed after the request, so it reflects the token just
                // obtained, or the lack of one.
                return GetLicenseStatus(projectType);
            }

            /// <summary>
            /// Освободить эксклюзивную лицензию
            /// </summary>
            public void FreeLicence()
            {
                FreeToken();
            }


            public ILicenseStatus GetLicenseStatus(ProjectTypes projectType)
            {
                var moduleType = GetModuleTypeForProject(projectType);
                // Trace: for FogPlus with a token of the OverlayGen module that is allowed and not
                // in demo mode, the status is Full; the same token in demo mode gives Demo; no
                // token gives Invalid.
                var status = new LicenseStatus { Module = moduleType };

                bool demo = IsDemoLicense(projectType);
                bool licensed = IsProjectTypeLicensed(projectType);
                if (demo && licensed)
                {
                    status.LicenseType = FogLicenseType.Demo;
                }
                else if (!demo && licensed)
                {
                    status.LicenseType = FogLicenseType.Full;
                }
                else
                {
                    status.LicenseType = FogLicenseType.Invalid;
                }

                if (m_exclusiveToken != null)
                {
                    // The description is copied from whatever token is held, even one for another
                    // module.
                    status.LicenseDescription = m_exclusiveToken.LicenseDescription;
                }

                return status;
            }

            /// <summary>
            /// Проверка активности лицензии на тип проекта
            /// </summary>
            /// <param name="projectType">тип проекта</param>
            /// <returns>True, если активна</returns>
            public bool IsProjectTypeLicensed(ProjectTypes projectType)
            {
                var moduleType = GetModuleTypeForProject(projectType);
                
                // A project type that needs no module always counts as licensed. Otherwise there
                // must be a held, allowed token of that module.
                return moduleType == null || m_exclusiveToken != null && m_exclusiveToken.LicenseType == moduleType && m_exclusiveToken.Allowed;
            }

            /// <summary>
            /// Дополнительные языки, которых не поддерживает базовый язык проекта или программы.
            /// </summary>
            public CultureInfo[] AdditionalLicensedCultures
            {
                get { return m_licenseChecker.AllditionalCultures; }
            }

            public bool IsTrainingVersion
            {
                get { return m_licenseChecker.IsTrainingVersion; }
            }

            /// <summary>
            /// Вызывает окно ввода нового файла лицензии.
            /// </summary>
            public void ShowLicenseDialog()
            {
                // Current and new licence states are compared around the dialog. Afterwards the
                // application is told the licence may have changed, whatever the outcome.
                ExecuteLicenseChangingAction(DoShowLicenseDialog);
                m_extension.FogApplication.OnLicenceChange(m_extension);
            }

            private void DoShowLicenseDialog()
            {
                // The dialog's owner is the ArcMap main window. `RefreshTokens` then reloads the
                // file and may enable the extension.
                m_licenseChecker.ShowLicenseFileActivationDialog(CommonUtils.GetWin32ApplicationWnd(m_extension.m_application.hWnd));
                RefreshTokens();
            }

            /// <summary>
            /// Вызывает окно информации о лицензиях.
            /// </summary>
            public void ShowLicenseInfoDialog()
            {
                ExecuteLicenseChangingAction(DoShowLicenseInfoDialog);
            }

            private void DoShowLicenseInfoDialog()
            {
                // The checker is re-initialized with the current language before the viewer opens.
                m_licenseChecker.Initialize(m_language);
                m_licenseChecker.ShowLicenseViewer(CommonUtils.GetWin32ApplicationWnd(m_extension.m_application.hWnd));
                RefreshTokens();
            }

            /// <summary>
            /// Обновление языка лицензирования.
            /// </summary>
            public override void SetLanguage()
            {
                // Only the two-letter code matters: for example `zh-CN` maps to `zh` and then to
                // Chinese, while `ru-RU` falls to the English default.
                switch (m_extension.FogApplication.SelectedCulture.TwoLetterISOLanguageName)
                {
                    case "de":
                        m_language = LicenseLanguage.German;
                        break;
                    case "zh":
                        m_language = LicenseLanguage.Chinese;
                        break;
                    default:
                        m_language = LicenseLanguage.English;
                        break;
                }

                // The chosen language is pushed to the checker every time, even when it is
                // unchanged.
                m_licenseChecker.ChangeLanguage(m_language);
            }

            /// <summary>
            /// Выполняет преобразования статусов для окон информации о лицензии для определённого типа проекта
            /// </summary>
            /// <param name="action">Действия, требуемые для проверки</param>
            private void ExecuteLicenseChangingAction(Action action)
            {
                // The value -1 is not FogPlus, so it maps to no module and gives a Full status
                // when no project is open.
                var projectType = (ProjectTypes)(-1);
                IFogProject project = null;
                var repository = ((IBelnoTra)m_extension).ProjectRepository;
                if (repository != null)
                {
                    project = repository.CurrentProject;
                    projectType = project != null ? project.ProjectType : (ProjectTypes)(-1);
                }

                var wasLicense = GetLicenseStatus(projectType);

                action();

                var newLicense = GetLicenseStatus(projectType);

                // Without an open project nothing is shown, though the action has already run.
                if (project == null)
                {
                    return;
                }

                // A message is shown only when the licence type or description changed; for
                // example, moving from Invalid to Demo with an empty description shows only the
                // project's demo message.
                if (newLicense.LicenseType != wasLicense.LicenseType || newLicense.LicenseDescription != wasLicense.LicenseDescription)
                {
                    if (newLicense.LicenseType == FogLicenseType.Demo) {
                        if (string.IsNullOrEmpty(newLicense.LicenseDescription)) {
                            CommonUtils.ShowInfoMessage(project.OwnerHWnd, project.DemoLicenseMessage);
                        }
                        else {
                            CommonUtils.ShowInfoMessage(project.OwnerHWnd, project.DemoLicenseMessage + Environment.NewLine + Environment.NewLine +
                                                                           newLicense.LicenseDescription);
                        }
                    }
                    else if (newLicense.LicenseType == FogLicenseType.Invalid && !String.IsNullOrEmpty(newLicense.LicenseDescription)) {
                        CommonUtils.ShowInfoMessage(project.OwnerHWnd, newLicense.LicenseDescription);
                    }
                }
            }

            public string LicenseVersion
            {
                get { return m_licenseChecker.GetLicenseVersion(); }
            }

            /// <summary>
            /// Обновляет токены лицензий и их режим работы для корректного отображения в интерфейсе.
            /// </summary>
            private void RefreshTokens()
            {
                // The module of the held token is remembered before it is freed, so the same
                // module can be requested again from the updated licence file.
                var moduleType = m_exclusiveToken?.LicenseType;
                FreeToken();

                m_licenseChecker.UpdateLicenseFile(m_language);

                if (moduleType != null)
                {
                    InitializeToken(moduleType.Value);
                }

                // Runs after every licence dialog, whether or not a token was regained.
                ActivateExtensionIfLicensed();
            }

            private void ActivateExtensionIfLicensed()
            {
                // Setting the state runs the setter's enabling path, which turns on `m_enabled`
                // and may refresh the UI when the extension is initialized.
                if (m_extension.State != esriExtensionState.esriESEnabled) {
                    m_extension.State = esriExtensionState.esriESEnabled;
                }
            }

            /// <summary>
            /// Проверка работы лицензии в демо-режиме
            /// </summary>
            /// <param name="projectType">Тип проекта</param>
            /// <returns>True, если лицензия проекта работает в демо-режиме</returns>
            public bool IsDemoLicense(ProjectTypes projectType)
            {
                var moduleType = GetModuleTypeForProject(projectType);
                // Demo mode needs a held token of the project's module that is in demo mode;
                // project types with no module are never demo.
                return moduleType != null && m_exclusiveToken != null && m_exclusiveToken.LicenseType == moduleType && m_exclusiveToken.IsDemoMode;
            }

            private LicenseModuleType? GetModuleTypeForProject(ProjectTypes projectType)
            {
                // Only FogPlus maps to a module, `OverlayGen`; every other value, including -1,
                // needs none.
                return projectType == ProjectTypes.FogPlus ? LicenseModuleType.OverlayGen : (LicenseModuleType?)null;
            }

            public void Dispose()
            {
                // The token is freed first, then all checker sessions are ended. `Shutdown` calls
                // this through the `IDisposable` cast.
                FreeToken();
                m_licenseChecker?.TerminateAllLicenseSession();
            }
        }

        /// <summary>
        /// Прокса для доступа к функциям лицензии, когда загрузка самой лицензии не удалась. 
        /// </summary>
        private class LicenseRejectProxy : AnyLicenseProxy, ILicenseProxy
        {
            public bool IsProjectTypeLicensed(ProjectTypes projectType)
            {
                // Everything is reported unlicensed, whatever the project type.
                return false;
            }

            public CultureInfo[] AdditionalLicensedCultures
            {
                get
                {
                    // A new array of English, German and Simplified Chinese cultures is built on
                    // each read.
                    return new CultureInfo[]
                    {
                        new CultureInfo("en"),
                        new CultureInfo("de"),
                        new CultureInfo("zh-CHS")
                    };
                }
            }

            public bool IsTrainingVersion
            {
                get { return false; }
            }

            public ILicenseStatus RequestExclusiveLicense(ProjectTypes projectType)
            {
                // No licence is requested; the result is always the fixed Invalid status.
                return GetLicenseStatus(projectType);
            }

            public void FreeLicence()
            {
            }

            public ILicenseStatus GetLicenseStatus(ProjectTypes projectType)
            {
                // Module null, type Invalid and an empty description, for every project type.
                return new LicenseStatus
                {
                    Module = null,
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
                // Reports demo mode while `GetLicenseStatus` still reports Invalid, because that
                // status never combines the two checks.
                return true;
            }

            public string LicenseVersion
            {
                // Empty, so `Startup` stores an empty version string in `CommonUtils` when this
                // proxy is still active.
                get { return String.Empty; }
            }
        }
    }
}
