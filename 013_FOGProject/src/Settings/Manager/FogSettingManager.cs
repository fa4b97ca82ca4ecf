/*
 * Builds the settings dialog's content as a user scope and a project scope and shows it modal or
 * modeless. When the dialog closes with OK, every setting is applied and the project-scope
 * settings are written to an XML file in the project folder. Load reads that file back and walks
 * the stored property tree to initialize settings by name. GetSettings builds the list once and
 * the application filters it, so the dialog, Store and Load share the same instances. Without a
 * project there is no file name: Store does nothing and Load finds no file.
 */
using Fog.Application.Settings;
using Fog.Application.Settings.Localisation;
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.Project.Settings;
using FOG.Project.Settings.Scopes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace FOG.Project.Settings.Manager
{
    public class FogSettingManager : IFogSettingsManager
    {
        #region Constants

        /// <summary>
        /// Combined with the project path to give the settings file location.
        /// </summary>
        private const string DEFAULT_SETTINGS_FILE_NAME = "Setting.xml";

        /// <summary>
        /// Written as the root task ID and checked on load; a file with another ID is ignored.
        /// </summary>
        protected const string DEFAULT_SETTINGS_TASK_ID = "Settings";

        #endregion

        #region Fields

        /// <summary>
        /// Null until GetSettings first builds it; afterward shared by the dialog, Apply, Store and
        /// Load.
        /// </summary>
        private List<IFogSettings> m_settings;

        private FOGProjectSettingsDialog m_settingDlg;

        private readonly System.Windows.Forms.IWin32Window m_parentWnd;

        private ILongitudinalProfileSettingProvider m_profileSettingsProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// Every other constructor chains here, so the extension, parent window and culture
        /// settings are always set; Project and ProjectSettings stay null unless a chained
        /// constructor sets them.
        /// </summary>
        public FogSettingManager(IBelnoTra belnoTra)
        {
            Extension = belnoTra;
            m_parentWnd = CommonUtils.GetWin32ApplicationWnd(belnoTra.Application.hWnd);

            CultureSettings = new LocalisationSettings(belnoTra);
        }

        public FogSettingManager(IFogProject project)
            : this(project.ConfigurationManager.Extension, new FogProjectSettings(project))
        {
            Project = project;
        }

        protected FogSettingManager(IBelnoTra belnoTra, IGeneralProjectSettings projectSettings)
            : this(belnoTra)
        {
            ProjectSettings = projectSettings;
        }

        protected FogSettingManager(IFogProject project, IGeneralProjectSettings projectSettings)
            : this(project.ConfigurationManager.Extension, projectSettings)
        {
            Project = project;
        }

        #endregion

        #region Public methods

        public System.Windows.Forms.DialogResult ShowGeneralDialogAsModal()
        {
            // If the dialog is already visible, None is returned. Otherwise it is shown modally
            // and then disposed, and disposal runs SettingDialogDisposed, which applies and stores
            // on OK.
            CreateDlgInstance();

            var result = System.Windows.Forms.DialogResult.None;
            if (!m_settingDlg.Visible)
            {
                result = m_settingDlg.ShowDialog(m_parentWnd);
                m_settingDlg.Dispose();
            }

            return result;
        }

        public void ShowGeneralDialog()
        {
            // Modeless: applying and storing happen later, when the closed form is disposed.
            CreateDlgInstance();
            if (!m_settingDlg.Visible)
            {
                m_settingDlg.Show(m_parentWnd);
            }
        }

        #endregion

        #region Properties

        public IGeneralProjectSettings ProjectSettings { get; private set; }

        public IGeneralCultureSettings CultureSettings { get; private set; }

        public IFogSettings InputSettings { get; private set; }

        /// <summary>
        /// Created from the current user's configuration on first access and reused afterward.
        /// </summary>
        public ILongitudinalProfileSettingProvider LongitudinalProfileSettingsProvider => m_profileSettingsProvider
            ?? (m_profileSettingsProvider = new LongitudinalProfileSettingProvider(Extension.ConfigurationManager.CurrentUser));

        protected IBelnoTra Extension { get; private set; }

        protected IFogProject Project { get; private set; }

        #endregion

        #region Protected methods

        protected string GetSettingsFileName()
        {
            // Without a project the file name is empty, which Store and Load treat as having no
            // settings file.
            if (Project == null)
            {
                return string.Empty;
            }

            return Path.Combine(Project.ProjectPath, DEFAULT_SETTINGS_FILE_NAME);
        }

        #endregion

        #region Privates

        private void CreateDlgInstance()
        {
            // A new dialog is built only when none exists or the last one was disposed; it
            // receives the shared settings list itself, not a copy.
            if (m_settingDlg == null || m_settingDlg.IsDisposed)
            {
                m_settingDlg = new FOGProjectSettingsDialog(GetSettings());
                // This subscription is what triggers applying and storing when the dialog goes
                // away.
                m_settingDlg.Disposed += SettingDialogDisposed;
            }
        }

        private void SettingDialogDisposed(object sender, EventArgs e)
        {
            // Only an OK result applies and stores, reporting failures to the user; setting
            // controls are disposed in every case.
            if (((System.Windows.Forms.Form)sender).DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                Apply();
                Store(true);
            }

            DisposeSettingControls();
        }

        private void DisposeSettingControls()
        {
            if (m_settings != null)
            {
                foreach (var setting in m_settings)
                {
                    if (setting != null)
                    {
                        setting.DisposeControls();
                    }
                }
            }
        }

        private void Apply()
        {
            if (m_settings != null)
            {
                foreach (var setting in m_settings)
                {
                    if (setting != null)
                    {
                        setting.Apply();
                    }
                }
            }
        }

        protected List<IFogSettings> GetSettings()
        {
            // The first call creates the collection and has the application filter it for this
            // extension and project; later calls return the same list, so filtering runs once.
            if (m_settings == null)
            {
                m_settings = CreateNewSettingsCollection();
                Extension.FogApplication.SettingsFilter.FilterProjectSettings(m_settings, Extension, Project);
            }

            return m_settings;
        }

        protected virtual List<IFogSettings> CreateNewSettingsCollection()
        {
            // Two top-level scopes: the user scope holds culture settings and, when fetched, input
            // settings; the project scope holds project settings when they are set. The user scope
            // comes first in the list.
            var projectScope = new SettingsScopeProject(Extension);
            var userScope = new SettingsScopeUser(Extension);

            // Input settings are fetched only when a current user exists; otherwise InputSettings
            // keeps its earlier value.
            if (Extension.ConfigurationManager.CurrentUser != null)
            {
                InputSettings = Extension.FogApplication.GetInputSettings(Extension);
            }

            var newSettingList = new List<IFogSettings>();

            userScope.AddSubsettingsIntoContainer(CultureSettings);
            if (InputSettings != null)
            {
                userScope.AddSubsettingsIntoContainer(InputSettings);
            }

            if (ProjectSettings != null)
            {
                projectScope.AddSubsettingsIntoContainer(ProjectSettings);
            }

            newSettingList.Add(userScope);
            newSettingList.Add(projectScope);

            return newSettingList;
        }

        public void Store()
        {
            // Stores without a dialog; failures are ignored without a message.
            Store(false);
        }

        /// <summary>
        /// A failure is shown to the user only when reportFailure is set, as when the user accepts
        /// the dialog; closing a project stores without asking.
        /// </summary>
        private void Store(bool reportFailure)
        {
            //save settings from dialog.
            try
            {
                var filename = GetSettingsFileName();
                if (string.IsNullOrEmpty(filename))
                {
                    return;
                }

                // User-scope settings are left out, so only project-scope content goes into the
                // project's file.
                var settingsToStore = GetSettings()
                    .Where(s => !(s is SettingsScopeUser))
                    .ToList();

                if (settingsToStore == null || settingsToStore.Count == 0)
                {
                    return;
                }

                var fogTask = new FogTask() { ID = DEFAULT_SETTINGS_TASK_ID };

                // Declared before it is assigned so that the lambda can call itself for
                // sub-settings.
                Action<IEnumerable<IFogSettings>, IFOGArrayProperties> saveSetting = null;

                saveSetting = (settings, arrayProperties) =>
                {
                    // Only FogSettings instances are written; each becomes a named property
                    // holding its values, with its sub-settings nested in that property's
                    // ArrayProperties.
                    foreach (var setting in settings.OfType<FogSettings>())
                    {
                        var property = new FOGArrayProperty() { Name = setting.Name };
                        setting.WriteToProperties(property);

                        arrayProperties.AddProperty(property);
                        if (setting.HasSubSettings)
                        {
                            saveSetting(setting.SubSettings, property.ArrayProperties);
                        }
                    }
                };

                saveSetting(settingsToStore, fogTask.ArrayProperties);

                // FileMode.Create replaces any existing file instead of appending to it.
                using (FileStream f = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite))
                {
                    XmlSerializer s = new XmlSerializer(typeof(FogTask));
                    s.Serialize(f, fogTask);
                    f.Close();
                }
            }
            catch (Exception ex)
            {
                if (reportFailure)
                {
                    m_parentWnd.ShowErrorMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns null by default; subclasses may supply a prefix.
        /// </summary>
        public virtual string GetPrefixFogElementName(string elementName)
        {
            return null;
        }

        /// <summary>
        /// Reads the settings file into the shared settings list. A missing or empty file or a
        /// different task ID ends the load early, and any exception ends it without a message.
        /// </summary>
        public virtual void Load()
        {
            // load settings from file
            try
            {
                var filename = GetSettingsFileName();
                
                // The settings are created and filtered before the file is checked, so this also
                // initializes the list when no file exists.
                var settingsToLoad = GetSettings();

                if (settingsToLoad == null || settingsToLoad.Count == 0)
                {
                    return;
                }

                if (!File.Exists(filename))
                {
                    return;
                }

                IFogTask fogTask;
                using (FileStream f = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    if (f.Length == 0)
                    {
                        return;
                    }

                    XmlSerializer s = new XmlSerializer(typeof(FogTask));
                    fogTask = (IFogTask)s.Deserialize(f);
                    f.Close();
                }

                if (fogTask == null || fogTask.ID != DEFAULT_SETTINGS_TASK_ID)
                {
                    return;
                }

                Action<IEnumerable<IFogSettings>, IFOGArrayProperties> initializeSetting = null;

                initializeSetting = (settings, arrayProperties) =>
                {
                    foreach (var setting in settings.OfType<FogSettings>())
                    {
                        // Matching is by setting name and takes the first property with that name;
                        // a setting without a stored property keeps its values, and its
                        // sub-settings are not visited.
                        var fogArrayProperty = arrayProperties.GetPropertyByName(setting.Name).FirstOrDefault();
                        if (fogArrayProperty != null)
                        {
                            setting.InitializeFromProperties(fogArrayProperty);
                            if (setting.HasSubSettings)
                            {
                                initializeSetting(setting.SubSettings, fogArrayProperty.ArrayProperties);
                            }
                        }
                    }
                };

                initializeSetting(settingsToLoad, fogTask.ArrayProperties);
            }
            catch (Exception)
            {

            }
        }

        #endregion
    }
}
