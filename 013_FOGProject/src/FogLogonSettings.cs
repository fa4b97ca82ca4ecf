using System.Windows.Forms;
using Fog.Application.Settings;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// [For future use] Class for user settings on Logon Dialog
    /// </summary>
    internal sealed class FogLogonSettings : FogSettings
    {
        #region Types

        /// <summary>
        /// Internal data class
        /// </summary>
        internal sealed class UserSettingsData : FogSettingsSetData
        {
            #region Properties

            /// <summary>
            /// Gets or sets a value indicating whether any project opened or not
            /// </summary>
            /// <value>
            ///   <c>true</c> if any project opened; otherwise, <c>false</c>.</value>
            public bool IsAnyProjectOpened
            {
                // Plain auto-property without CheckIfUpdated, so changing it never counts as a
                // settings change, and it has no attribute, so it is not stored as a setting.
                get; set;
            }

            /// <summary>
            /// Gets or sets the name.
            /// </summary>
            /// <value>The name.</value>
            public string Name
            {
                // Name has no setting attribute; Initialize fills it from the current user instead
                // of loading it from stored settings.
                get => m_name;
                set
                {
                    // The comparison must run before the field is overwritten, since it needs the
                    // previous value.
                    CheckIfUpdated(m_name, value);
                    m_name = value;
                }
            }

            /// <summary>
            /// Gets or sets a value indicating whether workplace or not
            /// </summary>
            /// <value><c>true</c> if this instance is workplace; otherwise, <c>false</c>.</value>
            [UserSettingDescriptionProperty(TaskID = "Logon dialog", PropertyName = "Use workspace", DefaultValue = false)]
            public bool IsWorkspace
            {
                get => m_isWorkspace;
                set
                {
                    CheckIfUpdated(m_isWorkspace, value);
                    m_isWorkspace = value;
                }
            }

            /// <summary>
            /// Gets or sets a value indicating whether to use singlier mode or not
            /// </summary>
            /// <value><c>true</c> if this instance is singlier mode; otherwise, <c>false</c>.</value>
            [UserSettingDescriptionProperty(TaskID = "Logon dialog", PropertyName = "Single User", DefaultValue = false)]
            public bool IsSingleUserMode
            {
                // Single and multi user flags are stored on their own, and nothing here keeps them
                // mutually exclusive.
                get => m_isSingleUserMode;
                set
                {
                    CheckIfUpdated(m_isSingleUserMode, value);
                    m_isSingleUserMode = value;
                }
            }

            /// <summary>
            /// Gets or sets a value indicating whether this instance is multi user mode.
            /// </summary>
            /// <value><c>true</c> if this instance is multi user mode; otherwise, <c>false</c>.</value>
            [UserSettingDescriptionProperty(TaskID = "Logon dialog", PropertyName = "Multi User", DefaultValue = false)]
            public bool IsMultiUserMode
            {
                get => m_isMultiUserMode;
                set
                {
                    CheckIfUpdated(m_isMultiUserMode, value);
                    m_isMultiUserMode = value;
                }
            }

            /// <summary>
            /// Gets or sets the MyPC storage path
            /// </summary>
            /// <value>The MyPC path.</value>
            [UserSettingDescriptionProperty(TaskID = "Logon dialog", PropertyName = "MyPC path", DefaultValue = "NO_VALUE", ResourceBasedDefault = true)]
            public string MyPcPath
            {
                // The default comes from resources (ResourceBasedDefault), with "NO_VALUE" as the
                // key or fallback, so an unset path need not be null.
                get => m_myPcPath;
                set
                {
                    CheckIfUpdated(m_myPcPath, value);
                    m_myPcPath = value;
                }
            }

            /// <summary>
            /// Gets or sets the external storage path
            /// </summary>
            /// <value>The external path.</value>
            [UserSettingDescriptionProperty(TaskID = "Logon dialog", PropertyName = "External path", DefaultValue = "NO_VALUE", ResourceBasedDefault = true)]
            public string ExternalPath
            {
                get => m_externalPath;
                set
                {
                    CheckIfUpdated(m_externalPath, value);
                    m_externalPath = value;
                }
            }

            /// <summary>
            /// Gets or sets the server storage path
            /// </summary>
            /// <value>The server path.</value>
            [UserSettingDescriptionProperty(TaskID = "Logon dialog", PropertyName = "Server path", DefaultValue = "NO_VALUE", ResourceBasedDefault = true)]
            public string ServerPath
            {
                get => m_serverPath;
                set
                {
                    CheckIfUpdated(m_serverPath, value);
                    m_serverPath = value;
                }
            }

            #endregion

            #region Fields

            private string m_name;
            private string m_myPcPath;
            private string m_externalPath;
            private string m_serverPath;

            private bool m_isWorkspace;
            private bool m_isSingleUserMode;
            private bool m_isMultiUserMode;

            #endregion
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FogLogonSettings"/> class.
        /// </summary>
        /// <param name="extension">The extension.</param>
        public FogLogonSettings(IBelnoTra extension) : base(extension)
        {
            // Settings identifier used by the base class; changing it may separate these settings
            // from values already stored under the old name.
            Name = "User";

            m_userSettings = new UserSettingsData();
        }

        #region Implementation of IFogSettings

        public override string DisplayName => Resources.SETTINGS_USER;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The current user is read once, before InitializeSettings runs, and the callback
            // captures it.
            var user = m_projectRepository.ConfigurationManager.CurrentUser;

            // The callback runs after the stored values are loaded, so the two runtime values set
            // here overwrite anything loaded for them.
            InitializeSettings(m_userSettings, data =>
                                                   {
                                                       m_userSettings.IsAnyProjectOpened = m_projectRepository.CurrentProject != null;
                                                       // A null user name becomes an empty string, so the
                                                       // page never receives null.
                                                       m_userSettings.Name = user.UserName ?? string.Empty;
                                                   });
        }

        public override void Apply()
        {
            // Persists every attributed property of the shared data object, including edits made
            // while the page was open.
            StoreSettings(m_userSettings);
        }

        protected override Control CreateControl()
        {
            // The control gets the same data instance, not a copy, so it always reads the current
            // values.
            return new FOGGeneralSettingsControl(m_userSettings);
        }

        #endregion

        private readonly UserSettingsData m_userSettings;
    }
}
