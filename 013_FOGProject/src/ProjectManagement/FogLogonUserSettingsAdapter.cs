/*
 * Holds the logon dialog's per-user choices and moves them to and from the user's stored settings
 * through ConfigurationManager. Assigning UserName drives the flow: it saves the outgoing user's
 * settings and then loads the new user's, which sets the other properties. A MyPcPath change made
 * outside loading refilters the recent projects to those under that path. Each setter passes its
 * value and a field-assigning lambda to the base buffer's SetPropertyValue. Load needs
 * ConfigurationManager, WorkspaceLocationValidator and a non-empty name, while Save needs only
 * ConfigurationManager and the name. Save also records the user as "Last User" in the global
 * properties.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using FOG.Interfaces;
using FOG.Project.Objects.PocoParameters;

namespace FOG.Project.ProjectManagement
{
    internal class FogLogonUserSettingsAdapter : PocoParameterBuffer
    {
        /// <summary>
        /// Section under which every logon value is stored for a user; the other constants are
        /// value names inside it.
        /// </summary>
        internal const string DIALOG_ID = "Logon dialog";
        internal const string MY_PC = "MyPC path";
        internal const string OPEN_PROJECT_GROUP = "Open project group";
        internal const string OPEN_PROJECT = "Open project";
        internal const string OPEN_WORKSPACE = "Open workspace";
        internal const string OPEN_RECENT_PROJECT = "Open recent project";
        internal const string CREATE_NEW_PROJECT = "Create new project";
        internal const string USER = "User";
        internal const string IS_AUTO_LOGON = "Is Automatic Logon";

        public FogLogonUserSettingsAdapter()
        {
            // Default until Load picks a way from the stored settings.
            this.OpeningOnLogonWay = FogProjectOpeningOnLogonWay.Recent;
        }

        public IFogConfigurationManager ConfigurationManager { get; set; }
        public IWorkspaceLocationValidator WorkspaceLocationValidator { get; set; }

        public bool IsSessionInvokedByExternalMxd { get; set; }

        /// <summary>
        /// True only while Load runs, so the MyPcPath assignment inside Load does not build the
        /// recent list; Load builds it itself once MyPcPath is set.
        /// </summary>
        private bool m_isLoading;

        private string m_userName;
        public string UserName
        {
            get { return this.m_userName; }
            set
            {
                this.SetPropertyValue(
                    value,
                    () => this.UserName,
                    newValue =>
                    {
                        // Assigning the same name again does nothing: no save and no reload.
                        if (this.m_userName == value)
                        {
                            return;
                        }

                        // Saves the outgoing user before the field changes, because Save reads the
                        // name from this field. On the first assignment the old name is empty, so
                        // there is nothing to save.
                        if (!string.IsNullOrEmpty(this.m_userName))
                        {
                            this.Save();
                        }
                        
                        // Must be set before Load, which validates and looks up by this name. That
                        // is why an object initializer has to assign ConfigurationManager and
                        // WorkspaceLocationValidator before UserName; otherwise Load throws
                        // InvalidOperationException. An empty name is stored without loading.
                        this.m_userName = value;

                        if (!string.IsNullOrEmpty(this.m_userName))
                        {
                            // Logon user is not something predetermined.
                            // Instead, logon settings have to be reloaded when the user name changes
                            this.Load();
                        }
                    });
            }
        }

        private string m_myPcPath;
        public string MyPcPath
        {
            get { return this.m_myPcPath; }
            set
            {
                this.SetPropertyValue(
                    value,
                    () => this.MyPcPath,
                    newValue =>
                    {
                        if (this.m_myPcPath == value)
                        {
                            return;
                        }

                        this.m_myPcPath = value;

                        // Refilters only for a known user outside Load; an unknown user leaves the
                        // list as it was.
                        if (!string.IsNullOrEmpty(this.UserName) && !this.m_isLoading)
                        {
                            IFogUser user = this.ConfigurationManager.GetUser(this.UserName);
                            if (user == null)
                            {
                                return;
                            }

                            this.PopulateRecentProjectsList(user);
                        }
                    });
            }
        }

        private bool m_shouldOpenProjectOnLogon;
        public bool ShouldOpenProjectOnLogon
        {
            get { return this.m_shouldOpenProjectOnLogon; }
            set
            {
                this.SetPropertyValue(
                    value,
                    () => this.ShouldOpenProjectOnLogon,
                    newValue =>
                    {
                        this.m_shouldOpenProjectOnLogon = newValue;
                    });
            }
        }

        private FogProjectOpeningOnLogonWay m_openingOnLogonWay;
        public FogProjectOpeningOnLogonWay OpeningOnLogonWay
        {
            get { return this.m_openingOnLogonWay; }
            set
            {
                this.SetPropertyValue(
                    value,
                    () => this.OpeningOnLogonWay,
                    newValue =>
                    {
                        this.m_openingOnLogonWay = newValue;
                    });
            }
        }

        /// <summary>
        /// Filled only by PopulateRecentProjectsList and null until then, so
        /// SelectOpenExistingProjectWay depends on Load having filled it first.
        /// </summary>
        private IFogRecentProject[] m_recentProjects;
        public IFogRecentProject[] RecentProjects
        {
            get { return this.m_recentProjects; }
            private set
            {
                this.SetPropertyValue(
                    value,
                    () => this.RecentProjects,
                    newValue =>
                    {
                        this.m_recentProjects = newValue;
                    });
            }
        }

        private string m_selectedProjectPathInList;
        public string SelectedProjectPathInList
        {
            get { return this.m_selectedProjectPathInList; }
            set
            {
                this.SetPropertyValue(
                    value,
                    () => this.SelectedProjectPathInList,
                    newValue =>
                    {
                        this.m_selectedProjectPathInList = newValue;
                    });
            }
        }

        private bool m_isAutomatedLogon;
        public bool IsAutomatedLogon
        {
            get { return this.m_isAutomatedLogon; }
            set
            {
                this.SetPropertyValue(
                    value,
                    () => this.IsAutomatedLogon,
                    newValue =>
                    {
                        this.m_isAutomatedLogon = newValue;
                    });
            }
        }

        /// <summary>
        /// The order matters: MyPcPath must be set before the recent list, which filters on it, and
        /// the list must exist before the opening way, which counts it. The finally block clears
        /// the loading flag even when validation throws. An unknown user returns early and keeps
        /// the previous values.
        /// </summary>
        public void Load()
        {
            this.m_isLoading = true;
            try
            {
                this.ValidateLoad();

                IFogUser user = this.ConfigurationManager.GetUser(this.UserName);
                if (user == null)
                {
                    return;
                }

                // A missing stored value reads as false.
                this.IsAutomatedLogon = user.GetNullableTypedValue<bool>(DIALOG_ID, IS_AUTO_LOGON) ?? default(bool);

                // A missing path becomes an empty string rather than null, which
                // PopulateRecentProjectsList requires. An empty prefix matches every path.
                this.MyPcPath = user.GetValue(DIALOG_ID, MY_PC, string.Empty);

                this.PopulateRecentProjectsList(user);

                this.SelectOpenExistingProjectWay(user);

                this.ShouldOpenProjectOnLogon = user.GetValue(DIALOG_ID, OPEN_PROJECT_GROUP, false);
            }
            finally
            {
                this.m_isLoading = false;
            }
        }

        private void PopulateRecentProjectsList(IFogUser user)
        {
            // Popluating the recent projects depends on the MyPcPath being non-NULL
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            if (this.MyPcPath == null)
            {
                throw new InvalidOperationException("MyPcPath is null");
            }

            try
            {
                // A null list from the store is treated as empty.
                IFogRecentProject[] allRecentProjects = user.RecentProjects.GetAllProjects() ?? new IFogRecentProject[] {};
                // Keeps existing projects whose mxd path starts with MyPcPath, ignoring case. For
                // example, MyPcPath "C:\Work" keeps "c:\work\a\p.mxd".
                this.RecentProjects = allRecentProjects.Where(p =>
                        p != null &&
                        p.Exists &&
                        p.MxdFilePath != null &&
                        p.MxdFilePath.StartsWith(this.MyPcPath, StringComparison.CurrentCultureIgnoreCase)
                        ).ToArray();
            }
            catch (Exception e)
            {
                // Only a null RecentProjects store gets wrapped with its own message; any other
                // failure is rethrown unchanged with its stack trace.
                if (user.RecentProjects == null)
                {
                    throw new Exception("(user.RecentProjects is null", e);
                }
                
                throw;
            }
        }

        /// <summary>
        /// Chooses Recent when the stored "Open recent project" flag is true or there are no recent
        /// projects, and FromProjectList otherwise. For example, a false flag with 3 projects gives
        /// FromProjectList, and a false flag with 0 projects gives Recent. FromWorkspace and
        /// CreateNew are never chosen here.
        /// </summary>
        private void SelectOpenExistingProjectWay(IFogUser user)
        {
            bool openRecentProjByDefault = user.GetValue(DIALOG_ID, OPEN_RECENT_PROJECT, false);
            bool hasNoProjectsHistory = this.RecentProjects.Length == 0;

            this.OpeningOnLogonWay = (openRecentProjByDefault || hasNoProjectsHistory) ? 
                FogProjectOpeningOnLogonWay.Recent : FogProjectOpeningOnLogonWay.FromProjectList;
        }
        
        private void ValidateLoad()
        {
            if (this.ConfigurationManager == null)
            {
                throw new InvalidOperationException("ConfigurationManager is null");
            }
            if (this.WorkspaceLocationValidator == null)
            {
                throw new InvalidOperationException("WorkspaceLocationValidator is null");
            }
            if (string.IsNullOrEmpty(this.UserName))
            {
                throw new InvalidOperationException("UserName is null or empty");
            }
        }

        /// <summary>
        /// Writes one flag per opening way, true only for the current way, then saves the user's
        /// settings and stores "Last User", which FogLogonWorkflow.TryLogonAutomatically reads at
        /// the next logon. An unknown user returns before anything is written, "Last User"
        /// included.
        /// </summary>
        public void Save()
        {
            this.ValidateSave();

            IFogUser user = this.ConfigurationManager.GetUser(this.UserName);

            if (user == null)
            {
                return;
            }

            user.SetValue(DIALOG_ID, OPEN_PROJECT_GROUP, this.ShouldOpenProjectOnLogon);
            user.SetValue(DIALOG_ID, OPEN_PROJECT, this.OpeningOnLogonWay == FogProjectOpeningOnLogonWay.FromProjectList);
            user.SetValue(DIALOG_ID, OPEN_WORKSPACE, this.OpeningOnLogonWay == FogProjectOpeningOnLogonWay.FromWorkspace);
            user.SetValue(DIALOG_ID, OPEN_RECENT_PROJECT, this.OpeningOnLogonWay == FogProjectOpeningOnLogonWay.Recent);
            user.SetValue(DIALOG_ID, CREATE_NEW_PROJECT, this.OpeningOnLogonWay == FogProjectOpeningOnLogonWay.CreateNew);
            user.SetValue(DIALOG_ID, MY_PC, this.MyPcPath);
            user.SetTypedValue(DIALOG_ID, IS_AUTO_LOGON, this.IsAutomatedLogon);
            
            user.SaveSettings();
            
            this.ConfigurationManager.GlobalProperties.Set("Last User", this.UserName);
        }

        /// <summary>
        /// Unlike ValidateLoad, this does not require WorkspaceLocationValidator.
        /// </summary>
        private void ValidateSave()
        {
            if (this.ConfigurationManager == null)
            {
                throw new InvalidOperationException("ConfigurationManager is null");
            }
            if (string.IsNullOrEmpty(this.UserName))
            {
                throw new InvalidOperationException("UserName is null or empty");
            }
        }

        /// <summary>
        /// Only the user name is checked.
        /// </summary>
        public bool AreSettingsEnoughForLogon()
        {
            if (string.IsNullOrEmpty(this.UserName))
            {
                return false;
            }
            return true;
        }
    }
}
