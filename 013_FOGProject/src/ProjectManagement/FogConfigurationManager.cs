using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;
using FOG.Project.ProjectManagement.Update;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// Configuration of the running program: the repository layout under the application data
    /// folder, the users kept there, the available project types and their templates.
    /// Templates lie in Templates\type\language\coordinate system\Model|Site.
    /// </summary>
    public class FogConfigurationManager : IFogConfigurationManager, IFogPluginFactoriesProvider, IFogProjectUpdaterFactory
    {
        private const string LAST_USER_PROPERTY = "Last User";

        private readonly FogRepositoryDescription m_repositoryDescription;
        private readonly FogGlobalProperties m_globalProperties;
        private readonly FogProjectFactories m_projectFactories = new FogProjectFactories();
        private IFogMetadataTableStructure m_metadataTableStructure;
        private readonly Dictionary<string, IFogUser> m_users = new Dictionary<string, IFogUser>(StringComparer.OrdinalIgnoreCase);

        public FogConfigurationManager(IBelnoTra extension)
        {
            if (extension == null)
            {
                throw new ArgumentNullException("extension");
            }
            Extension = extension;
            m_repositoryDescription = new FogRepositoryDescription(extension.ApplicationDescription);
            ApplicationDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                               m_repositoryDescription.CommonProgramDataSubpath);
            m_globalProperties = new FogGlobalProperties(m_repositoryDescription, ApplicationDataPath);
            // The project types are known from the start: the repository, created before the
            // configuration is loaded, asks for their template folders.
            m_projectFactories.CollectAvailableProjectFactories();
            // The plug-ins found beside the program extend every project the structure creates.
            PluginFactories = new FogPluginFactories();
            PluginFactories.CollectAvailablePluginFactories();
        }

        #region IFogPluginFactoriesProvider

        public IFogPluginFactories PluginFactories { get; set; }

        /// <summary>
        /// The triggers of an application session: those of each project type whose factory
        /// extends the application.
        /// </summary>
        public IFogApplicationTrigger[] CreateApplicationTriggers()
        {
            return m_projectFactories.AvailableProjectTypeConfigurations
                                     .OfType<IFogProjectExtensionsFactory>()
                                     .SelectMany(factory => factory.CreateProjectTriggers(Extension))
                                     .ToArray();
        }

        #endregion

        #region IFogUserRepository

        public IFogUser CurrentUser { get; private set; }

        public string LastUserName
        {
            get { return m_globalProperties.Get(LAST_USER_PROPERTY) as string; }
        }

        /// <summary>
        /// Null when the user has no settings file. A user is created once, so every caller edits
        /// the same settings.
        /// </summary>
        public IFogUser GetUser(string userName)
        {
            string filePath = GetUserFilePath(userName);
            if (!File.Exists(filePath))
            {
                m_users.Remove(userName);
                return null;
            }
            IFogUser user;
            if (!m_users.TryGetValue(userName, out user))
            {
                user = new FogUser(filePath);
                m_users[userName] = user;
            }
            return user;
        }

        /// <summary>
        /// A new user starts from the template settings file when there is one. False when the
        /// user exists already.
        /// </summary>
        public bool AddUser(string userName)
        {
            string filePath = GetUserFilePath(userName);
            if (File.Exists(filePath))
            {
                return false;
            }
            Directory.CreateDirectory(UsersDirectoryPath);
            string templatePath = Path.Combine(ApplicationDataPath, m_repositoryDescription.TemplateUserSettingsFileName);
            if (File.Exists(templatePath))
            {
                File.Copy(templatePath, filePath);
            }
            else
            {
                using (TextWriter writer = new StreamWriter(filePath, false))
                {
                    new XmlSerializer(typeof(FOGUserSettings)).Serialize(writer, new FOGUserSettings { Tasks_2 = new FOG.Common.FOGTasks() });
                }
            }
            return true;
        }

        public void RemoveUser(string userName)
        {
            if (CurrentUser != null && string.Equals(CurrentUser.UserName, userName, StringComparison.OrdinalIgnoreCase))
            {
                CurrentUser = null;
            }
            m_users.Remove(userName);
            string filePath = GetUserFilePath(userName);
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        public string[] GetAllUserNames()
        {
            if (!Directory.Exists(UsersDirectoryPath))
            {
                return new string[0];
            }
            return Directory.GetFiles(UsersDirectoryPath, "*.xml").Select(Path.GetFileNameWithoutExtension).ToArray();
        }

        /// <summary>
        /// Loads the user's settings and remembers the name as the last user. False for an
        /// unknown user.
        /// </summary>
        public bool Logon(string userName)
        {
            IFogUser user = GetUser(userName);
            if (user == null)
            {
                return false;
            }
            user.LoadSettings();
            CurrentUser = user;
            m_globalProperties.Set(LAST_USER_PROPERTY, user.UserName);
            return true;
        }

        public void Logoff()
        {
            if (CurrentUser != null)
            {
                CurrentUser.SaveSettings();
                CurrentUser = null;
            }
        }

        private string UsersDirectoryPath
        {
            get { return Path.Combine(ApplicationDataPath, m_repositoryDescription.DefaultUserSettingsFolderName); }
        }

        private string GetUserFilePath(string userName)
        {
            return Path.Combine(UsersDirectoryPath, userName + ".xml");
        }

        #endregion

        public IApplication Application
        {
            get { return Extension.Application; }
        }

        public IBelnoTra Extension { get; private set; }

        public IFOGGlobalProperies GlobalProperties
        {
            get { return m_globalProperties; }
        }

        public IFogInvariantRepositoryDescription RepositoryDescription
        {
            get { return m_repositoryDescription; }
        }

        public string FogApplicationVersion
        {
            get { return Extension.FogApplication.Version.ApplicationVersion.ToString(); }
        }

        public string ApplicationDataPath { get; private set; }

        public string UntitledMxdFilePath
        {
            get { return Path.Combine(ApplicationDataPath, m_repositoryDescription.UntitledMxdFileName); }
        }

        public string CurrentMxdFile { get; set; }

        /// <summary>
        /// The current document becomes the untitled one; unless only the new button asked for it,
        /// the untitled document is opened in the host.
        /// </summary>
        public bool ShowUntitledMxd(bool justNewButton)
        {
            CurrentMxdFile = UntitledMxdFilePath;
            if (!justNewButton && File.Exists(UntitledMxdFilePath))
            {
                Application.OpenDocument(UntitledMxdFilePath);
            }
            return true;
        }

        public IFogMetadataTableStructure MetadataTableStructure
        {
            get { return m_metadataTableStructure; }
        }

        /// <summary>
        /// Builds the metadata table with the engine names of the project types found beside this
        /// assembly.
        /// </summary>
        public void LoadXmlConfiguration()
        {
            m_metadataTableStructure = new MetadataTableStructure(
                m_projectFactories.AvailableProjectTypeConfigurations.Select(configuration => configuration.Name).ToArray());
            m_metadataTableStructure.LoadXmlConfiguration();
        }

        public void UpdateXmlConfiguration()
        {
            if (CurrentUser != null)
            {
                CurrentUser.SaveSettings();
            }
        }

        #region Project types

        public IEnumerable<ProjectTypes> AvailableProjectTypes
        {
            get { return m_projectFactories.AvailableProjectTypes; }
        }

        public IEnumerable<IFogProjectTypeConfiguration> AvailableProjectTypeConfigurations
        {
            get { return m_projectFactories.AvailableProjectTypeConfigurations; }
        }

        public IFogProjectTypeConfiguration GetProjectTypeConfiguration(ProjectTypes projectType)
        {
            return m_projectFactories.GetProjectTypeConfiguration(projectType);
        }

        public ProjectTypes GetProjectTypeByEngineName(string name)
        {
            return m_projectFactories.GetProjectTypeByEngineName(name);
        }

        public bool IsProjectAvailable(ProjectTypes projectType)
        {
            return AvailableProjectTypes.Contains(projectType) && IsProjectLicensed(projectType);
        }

        public bool IsProjectLicensed(ProjectTypes projectType)
        {
            return Extension.License != null && Extension.License.IsProjectTypeLicensed(projectType);
        }

        public int GetDefaultSpatialReferenceCode(ProjectTypes projectType)
        {
            IFogProjectTypeConfiguration configuration = GetProjectTypeConfiguration(projectType);
            return configuration == null ? 0 : configuration.DefaultSpatialReferenceCode;
        }

        /// <summary>
        /// The project is created by its type's factory and then given its map document and
        /// metadata.
        /// </summary>
        public IFogProject CreateProjectObject(ProjectTypes projectType, string projectPath, IFogProjectMetadata metadata)
        {
            IFogProjectFactory factory = m_projectFactories.GetProjectFactory(projectType);
            if (factory == null)
            {
                throw new ArgumentOutOfRangeException("projectType");
            }
            IFogProject project = factory.InstantiateProject();
            ((FogProject)project).Init(this, projectPath, metadata);
            return project;
        }

        /// <summary>
        /// The updater of the project's type, made by that type's factory.
        /// </summary>
        public IFogProjectUpdator CreateUpdater(IFogProject project, FOG.Common.ApplicationContext applicationContext)
        {
            return ((IFogProjectUpdaterFactory)m_projectFactories.GetProjectFactory(project.ProjectType)).CreateUpdater(project, applicationContext);
        }

        #endregion

        #region Languages

        public CultureInfo DefaultTemplateLanguage
        {
            get { return Extension.FogApplication.DefaultTemplateCulture; }
        }

        public CultureInfo LegacyTemplateLanguage
        {
            get { return Extension.FogApplication.LegacyTemplateCulture; }
        }

        /// <summary>
        /// The selected language when it is licensed, else the default one.
        /// </summary>
        public CultureInfo CurrentTemplateLanguage
        {
            get
            {
                CultureInfo selected = Extension.FogApplication.SelectedCulture;
                return selected != null && IsLanguageLicensed(selected) ? selected : DefaultTemplateLanguage;
            }
        }

        public bool IsLanguageLicensed(CultureInfo language)
        {
            if (IsSameLanguage(language, DefaultTemplateLanguage))
            {
                return true;
            }
            CultureInfo[] licensed = Extension.License == null ? null : Extension.License.AdditionalLicensedCultures;
            return licensed != null && licensed.Any(culture => IsSameLanguage(language, culture));
        }

        private static bool IsSameLanguage(CultureInfo first, CultureInfo second)
        {
            return first != null && second != null &&
                   string.Equals(first.TwoLetterISOLanguageName, second.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Templates

        public string GetTemplateDirectoryName(ProjectTypes projectType)
        {
            IFogProjectTypeConfiguration configuration = GetProjectTypeConfiguration(projectType);
            return configuration == null || string.IsNullOrEmpty(configuration.GdbTemplatesFolderName)
                       ? m_repositoryDescription.TemplatesUnknownFolderName
                       : configuration.GdbTemplatesFolderName;
        }

        public string GetDefaultModelTemplateGdbPath(IFogProjectDefaultTemplateName defaultTemplateName)
        {
            return Path.Combine(GetLanguageDirectoryPath(defaultTemplateName.ProjectType, defaultTemplateName.Language),
                                m_repositoryDescription.DefaultCoordinateSystemDirectoryName,
                                m_repositoryDescription.TemplatesModelFolderName,
                                m_repositoryDescription.GdbModelFolderName);
        }

        public string GetDefaultSiteTemplateGdbPath(IFogProjectDefaultTemplateName templateName)
        {
            return Path.Combine(GetLanguageDirectoryPath(templateName.ProjectType, templateName.Language),
                                m_repositoryDescription.DefaultCoordinateSystemDirectoryName,
                                m_repositoryDescription.TemplatesSiteFolderName,
                                m_repositoryDescription.GdbSiteFolderName);
        }

        public string GetModelTemplateGdbPath(IFogProjectTemplateName templateName)
        {
            return Path.Combine(GetNewModelTemplatePath(templateName), m_repositoryDescription.GdbModelFolderName);
        }

        public string GetSiteTemplateGdbPath(IFogProjectTemplateName templateName)
        {
            return Path.Combine(GetNewModelTemplateRootDirectoryPath(templateName),
                                m_repositoryDescription.TemplatesSiteFolderName,
                                m_repositoryDescription.GdbSiteFolderName);
        }

        public string GetNewModelTemplatePath(IFogProjectTemplateName templateName)
        {
            return Path.Combine(GetNewModelTemplateRootDirectoryPath(templateName), m_repositoryDescription.TemplatesModelFolderName);
        }

        public string GetNewSiteTemplatePath(IFogProjectTemplateName templateName)
        {
            return Path.Combine(GetNewModelTemplateRootDirectoryPath(templateName), m_repositoryDescription.TemplatesSiteFolderName);
        }

        /// <summary>
        /// The folder of one coordinate system, named by the spatial reference's code (or its
        /// name when it has none).
        /// </summary>
        public string GetNewModelTemplateRootDirectoryPath(IFogProjectTemplateName templateName)
        {
            var spatialReference = templateName.MainSpatialReference;
            string coordinateSystemName = spatialReference.FactoryCode > 0
                                              ? spatialReference.FactoryCode.ToString(CultureInfo.InvariantCulture)
                                              : spatialReference.Name;
            return Path.Combine(GetLanguageDirectoryPath(templateName.ProjectType, templateName.Language), coordinateSystemName);
        }

        private string GetLanguageDirectoryPath(ProjectTypes projectType, CultureInfo language)
        {
            return Path.Combine(ApplicationDataPath, m_repositoryDescription.TemplatesFolderName,
                                GetTemplateDirectoryName(projectType), language.Name);
        }

        #endregion
    }
}
