/*
 * Runs the startup logon dialog: the user picks a user name, workspace mode, single- or multi-user
 * mode, three workspace folders and what to open first. OnLoad picks the initial user, and
 * LoadSettings copies that user's stored values into the controls. Most event handlers then call
 * SelectProjectRow and UpdateOkButtonState, so list focus and the OK button are recomputed after
 * every change. ValidateWorkspacePaths colours the path boxes and sets m_isServerPathValid, which
 * the OK logic reads. SaveSettings writes the controls back to the user when OK is pressed or the
 * selected user changes. Cancel removes any users added during this session.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.ApplicationManagement;

namespace FOG.Project {
    /// <summary>
    /// Dialog for selecting username and workspace opening options.
    /// </summary>
    internal partial class LogonDialog : StandardApplicationDialog {
        /// <summary>
        /// Keys for per-user values. They are stored under the DIALOG_ID section of the user's
        /// settings. They are internal, so they are visible across the assembly.
        /// </summary>
        internal const string DIALOG_ID = "Logon dialog";
        internal const string USE_WORKSPACE = "Use workspace";
        internal const string SINGLE_USER = "Single User";
        internal const string MULTI_USER = "Multi User";
        internal const string MY_PC = "MyPC path";
        internal const string SERVER = "Server path";
        internal const string EXTERNAL = "External path";
        internal const string OPEN_PROJECT_GROUP = "Open project group";
        internal const string OPEN_PROJECT = "Open project";
        internal const string OPEN_WORKSPACE = "Open workspace";
        internal const string OPEN_RECENT_PROJECT = "Open recent project";
        internal const string USER = "User";
        internal const string SELECTED_PROJECT_PATH = "Selected project path";

        /// <summary>
        /// Subfolder names that btnUseStandardPath_Click creates under the folder the user picks.
        /// </summary>
        private const string MY_PC_DEFAULT_FOLDER_NAME = "My_PC";
        private const string EXTERNAL_DEFAULT_FOLDER_NAME = "External";
        private const string SERVER_DEFAULT_FOLDER_NAME = "Server";

        /// <summary>
        /// Placeholder shown in an empty path box. The path properties map it to an empty string,
        /// and SaveSettings stores it as the text itself.
        /// </summary>
        private readonly string m_noValueText = Resources.NO_VALUE;
        private readonly FogProjectRepository m_projectRepository;
        private readonly string m_mxdFilePath;

        /// <summary>
        /// True while OnLoad fills the combo box. While it is true,
        /// userNameComboBox_SelectedIndexChanged neither saves nor loads settings, so selecting the
        /// first user does not write over anyone's values.
        /// </summary>
        private bool m_initialization = true;
        /// <summary>
        /// Result of the last server-path check in ValidateWorkspacePaths. UpdateOkButtonState uses
        /// it in multi-user mode when the server box holds a real path.
        /// </summary>
        private bool m_isServerPathValid;
        /// <summary>
        /// Set only when the MXD path row is shown. LoadSettings then lets useWorkspaceCheckBox
        /// stay enabled only if the MXD lies inside the user's MyPC workspace.
        /// </summary>
        private bool m_showMxdPath;
        /// <summary>
        /// Users created with the add button during this dialog session. Cancel removes them again,
        /// and OK keeps them.
        /// </summary>
        private readonly List<string> m_newUserNames = new List<string>();

        public LogonDialog(FogProjectRepository repository, bool showMxdPath) {
            InitializeComponent();
            m_projectRepository = repository;
            // The current MXD path is read once here. It is used both for the read-only path box
            // and for the workspace check in LoadSettings.
            m_mxdFilePath = m_projectRepository.ConfigurationManager.CurrentMxdFile;
            DialogHelpCode = FogHelpCodes.LogonDialog;
            myPCPathTextBox.Text = m_noValueText;
            serverPathTextBox.Text = m_noValueText;
            externalPathTextBox.Text = m_noValueText;
            try {
                if (showMxdPath) {
                    mxdFilePath.Text = m_mxdFilePath ?? string.Empty;
                    FormBorderStyle = FormBorderStyle.FixedDialog;
                    // Hides the open-project group and shrinks the fixed dialog by the group's
                    // height plus a margin. For example, Height 500 with a group of 200 gives a
                    // new height of 290 and a minimum height of 286.
                    int minLogonDialogHeight = Height - openProjectGroupBox.Height - 10;
                    MinimumSize = new Size(Width, minLogonDialogHeight - 4);
                    Height = minLogonDialogHeight;
                    openProjectGroupBox.Visible = false;
                    PathLabel.Visible = true;
                    mxdFilePath.Visible = true;
                    m_showMxdPath = true;
                }
                else {
                    FormBorderStyle = FormBorderStyle.Sizable;
                    openProjectGroupBox.Visible = true;
                    // In this layout the MXD row is hidden, and the group grows into the space
                    // that row would have taken.
                    openProjectGroupBox.Height += mxdFilePath.Height + 10;
                    PathLabel.Visible = false;
                    mxdFilePath.Visible = false;
                }
                LoadLogo();
                UpdateTitle();
            }
            catch (Exception) {
                // Any failure while building the MXD layout falls back to the sizable layout with
                // the project group visible. The logo and title are then not set here.
                FormBorderStyle = FormBorderStyle.Sizable;
                openProjectGroupBox.Visible = true;
                openProjectGroupBox.Height += mxdFilePath.Height + 10;
                PathLabel.Visible = false;
                mxdFilePath.Visible = false;
                m_showMxdPath = false;
            }
        }

        private void LoadLogo() {
            // Sets the UI culture of the calling thread before reading Resources, so this resource
            // lookup and later ones on this thread use that culture.
            Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
            logoPicture.ErrorImage = logoPicture.InitialImage = logoPicture.Image = Resources.FOG_LOGO;
        }

        private void UpdateTitle() {
            // The title comes from a localized format template filled with the application name.
            Text = string.Format(Resources.LOGON_DIALOG_TEXT_TEMPLATE, AbstractApplicationDescription.ApplicationName);
        }

        /// <summary>
        /// Gets whether workspace mode is checked
        /// </summary>
        public bool IsWorkspaceMode {
            get {
                return useWorkspaceCheckBox.Checked;
            }
        }

        /// <summary>
        /// Gets whether user selected multi user mode
        /// </summary>
        public bool IsMultiUserMode {
            get {
                return multiUserRadioButton.Checked;
            }
        }

        /// <summary>
        /// Gets whether open project radio button has been selected
        /// </summary>
        public bool OpenProject {
            get {
                return openProjectRadioButton.Checked;
            }
        }

        /// <summary>
        /// Gets or sets the username. Selected in combo box
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// Gets the MyPC path text
        /// </summary>
        public string MyPC {
            get {
                // Trimming happens before the comparison, so a placeholder with surrounding spaces
                // still maps to an empty string.
                string result = myPCPathTextBox.Text.Trim();
                if (result != m_noValueText) {
                    return result;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the Server path text
        /// </summary>
        public string Server {
            get {
                string result = serverPathTextBox.Text.Trim();
                if (result != m_noValueText) {
                    return result;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the External path text
        /// </summary>
        public string External {
            get {
                string result = externalPathTextBox.Text.Trim();
                if (result != m_noValueText) {
                    return result;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets whether user want to open recent project
        /// </summary>
        public bool OpenRecentProject {
            get {
                return openRecentProjectRadioButton.Checked;
            }
        }

        /// <summary>
        /// Gets the selected project path or if not selected empty string
        /// </summary>
        public string SelectedProjectPath {
            get {
                string selectedPath = string.Empty;
                try {
                    if (recentProjectListView.SelectedItems.Count > 0) {
                        // Column 1 holds the MXD path that PopulateRecentProjectsList adds as a
                        // subitem. Column 0 holds the project name. Any error while reading is
                        // swallowed, and the result is then an empty string.
                        selectedPath = recentProjectListView.SelectedItems[0].SubItems[1].Text;
                    }
                }
                catch (Exception) {
                    // Do not throw, return empty string instead
                }
                return selectedPath;
            }
        }

        /// <summary>
        /// Gets whether user has checked that he want to open project group or not
        /// </summary>
        public bool OpenProjectGroup {
            get {
                return openProjectCheckBox.Checked;
            }
        }

        /// <summary>
        /// Gets whether open workspace option is selected
        /// </summary>
        public bool OpenWorkspace {
            get {
                return openWorkspaceRadioButton.Checked;
            }
        }

        private static void CreateDirectoryIfNotExists(string path) {
            if (!Directory.Exists(path)) {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Checks the path box that changed (requester) and recolours the boxes. The folder must
        /// exist and be writable, and the three paths must be pairwise different. Each "SameFlag"
        /// is true while its pair differs, since it is cleared only on exact, case-sensitive string
        /// equality. A requester is excused from the pair it is not part of; for example, a changed
        /// external box is not blamed when the server and MyPC paths match. A placeholder or empty
        /// requester skips all checks. Then every flag is still true, so all boxes return to
        /// default colours and the server path counts as valid.
        /// </summary>
        private void ValidateWorkspacePaths(TextBox requester) {
            bool isValid = false;
            bool serverMyPCSameFlag = true;
            bool serverExternalSameFlag = true;
            bool myPCExternalSameFlag = true;
            if (requester.Text != m_noValueText && requester.TextLength > 0) {
                // Existence is checked before write access, so a missing folder shows only the
                // must-exist message.
                if (!FileSystemContext.Default.DirectoryExists(requester.Text)) {
                    ShowTooltip(requester, toolTip1, Resources.WORKSPACE_FOLDER_MUST_EXIST, 5000);
                    requester.BackColor = Color.Red;
                    requester.ForeColor = Color.White;
                    // Returns before the pair flags are computed, so the other boxes keep their
                    // colours. m_isServerPathValid is cleared only when the server box is the requester.
                    if (ReferenceEquals(requester, serverPathTextBox)) {
                        m_isServerPathValid = false;
                    }
                    return;
                }
                if (!FileSystemContext.Default.HasWriteAccessToDirectory(requester.Text)) {
                    ShowTooltip(requester, toolTip1, Resources.WORKSPACE_FOLDER_MUST_HAVE_WRITE_PERMISSIONS, 5000);
                    requester.BackColor = Color.Red;
                    requester.ForeColor = Color.White;
                    if (ReferenceEquals(requester, serverPathTextBox)) {
                        m_isServerPathValid = false;
                    }
                    return;
                }
                if (serverPathTextBox.Text == myPCPathTextBox.Text) {
                    serverMyPCSameFlag = false;
                }
                if (serverPathTextBox.Text == externalPathTextBox.Text) {
                    serverExternalSameFlag = false;
                }
                if (myPCPathTextBox.Text == externalPathTextBox.Text) {
                    myPCExternalSameFlag = false;
                }
                // Worked case: server and MyPC both "D:\A" and the server box is requester.
                // serverMyPCSameFlag is false, so the server/MyPC message shows, the requester
                // turns red, neither the MyPC nor the server box is reset, and m_isServerPathValid
                // becomes false.
                if (serverMyPCSameFlag || ReferenceEquals(requester, externalPathTextBox)) {
                    if (serverExternalSameFlag || ReferenceEquals(requester, myPCPathTextBox)) {
                        if (myPCExternalSameFlag || ReferenceEquals(requester, serverPathTextBox)) {
                            isValid = true;
                        }
                        else {
                            ShowTooltip(requester, toolTip1, Resources.MESSAGE_MYPC_AND_EXTERNAL_PATHS_MUST_DIFFER, 5000);
                        }
                    }
                    else {
                        ShowTooltip(requester, toolTip1, Resources.MESSAGE_SERVER_AND_EXTERNAL_PATHS_MUST_DIFFER, 5000);
                    }
                }
                else {
                    ShowTooltip(requester, toolTip1, Resources.MESSAGE_SERVER_AND_MYPC_PATHS_MUST_DIFFER, 5000);
                }
            }
            if (!isValid) {
                requester.BackColor = Color.Red;
                requester.ForeColor = Color.White;
            }
            // A box returns to default colours only when both pairs it belongs to differ. A box
            // that is in a clash keeps any red it already has.
            if (serverMyPCSameFlag) {
                if (myPCExternalSameFlag) {
                    myPCPathTextBox.BackColor = SystemColors.Control;
                    myPCPathTextBox.ForeColor = SystemColors.WindowText;
                }
            }
            // The server path counts as valid only if it differs from both other paths. This runs
            // even when the requester was not the server box.
            if (serverMyPCSameFlag && serverExternalSameFlag) {
                serverPathTextBox.BackColor = SystemColors.Control;
                serverPathTextBox.ForeColor = SystemColors.WindowText;
                m_isServerPathValid = true;
            }
            else {
                m_isServerPathValid = false;
            }
            if (myPCExternalSameFlag) {
                if (serverExternalSameFlag) {
                    externalPathTextBox.BackColor = SystemColors.Control;
                    externalPathTextBox.ForeColor = SystemColors.WindowText;
                }
            }
        }

        /// <summary>
        /// Copies one user's stored settings into the controls. The order matters. The workspace
        /// check box is set before LoadCorrectRadioButtonStates reads it, and the recent list is
        /// filled before that method counts its items. Setting the server text fires
        /// PathTextBox_TextChanged, which validates it. The direct call to
        /// useWorkspaceCheckBox_CheckedChanged at the end re-syncs the enabled states, because
        /// assigning Checked its current value raises no event. Nothing happens for an unknown
        /// user.
        /// </summary>
        private void LoadSettings(string userName) {
            IFogUser user = m_projectRepository.ConfigurationManager.GetUser(userName);
            if (user != null) {
                string myPCPath = user.GetValue(DIALOG_ID, MY_PC, m_noValueText);
                // MXD path. If MXD file opened which path is not included in fog workspace, than workspace checkbox is disabled and not selected.
                if (m_showMxdPath && !m_projectRepository.IsMxdInWorkspace(m_mxdFilePath, myPCPath)) {
                    useWorkspaceCheckBox.Enabled = useWorkspaceCheckBox.Checked = false;
                }
                else {
                    useWorkspaceCheckBox.Enabled = true;
                    useWorkspaceCheckBox.Checked = user.GetValue(DIALOG_ID, USE_WORKSPACE, true);
                }

                singleUserRadioButton.Checked = user.GetValue(DIALOG_ID, SINGLE_USER, false);
                multiUserRadioButton.Checked = user.GetValue(DIALOG_ID, MULTI_USER, true);
                userNameComboBox.SelectedItem = user.UserName;
                // recent projects list
                PopulateRecentProjectsList(userName, myPCPath == m_noValueText ? string.Empty : myPCPath);
                LoadCorrectRadioButtonStates(user);
                openProjectCheckBox.Checked = user.GetValue(DIALOG_ID, OPEN_PROJECT_GROUP, false);

                myPCPathTextBox.Text = myPCPath;
                serverPathTextBox.Text = user.GetValue(DIALOG_ID, SERVER, m_noValueText);
                externalPathTextBox.Text = user.GetValue(DIALOG_ID, EXTERNAL, m_noValueText);

                useWorkspaceCheckBox_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Writes every control state back to the user and saves it, then records the user as "Last
        /// User" for the next OnLoad. Path boxes are stored as shown, placeholder included, which
        /// is the same default LoadSettings reads back.
        /// </summary>
        private void SaveSettings(string userName) {
            IFogUser user = m_projectRepository.ConfigurationManager.GetUser(userName);
            if (user != null) {
                // Save settings which are valid
                user.SetValue(DIALOG_ID, USE_WORKSPACE, useWorkspaceCheckBox.Checked);
                user.SetValue(DIALOG_ID, SINGLE_USER, singleUserRadioButton.Checked);
                user.SetValue(DIALOG_ID, MULTI_USER, multiUserRadioButton.Checked);
                user.SetValue(DIALOG_ID, OPEN_PROJECT_GROUP, openProjectCheckBox.Checked);
                user.SetValue(DIALOG_ID, OPEN_PROJECT, openProjectRadioButton.Checked);
                user.SetValue(DIALOG_ID, OPEN_WORKSPACE, openWorkspaceRadioButton.Checked);
                user.SetValue(DIALOG_ID, OPEN_RECENT_PROJECT, openRecentProjectRadioButton.Checked);
                user.SetValue(DIALOG_ID, MY_PC, myPCPathTextBox.Text);
                user.SetValue(DIALOG_ID, SERVER, serverPathTextBox.Text);
                user.SetValue(DIALOG_ID, EXTERNAL, externalPathTextBox.Text);

                user.SaveSettings();

                m_projectRepository.ConfigurationManager.GlobalProperties.Set("Last User", userName);
            }
        }

        /// <summary>
        /// Refills the recent-project list with the user's existing projects whose MXD path starts
        /// with workspaceName, ignoring case. The array is walked from its end, so its last entry
        /// becomes the first row. The first row is preselected. If no project passes the filter the
        /// list is disabled, and if the user has no recent projects at all Enabled is left as it
        /// was.
        /// </summary>
        private void PopulateRecentProjectsList(string userName, string workspaceName) {
            IFogUser user = m_projectRepository.ConfigurationManager.GetUser(userName);
            if (user != null) {
                recentProjectListView.BeginUpdate();
                recentProjectListView.Items.Clear();

                IFogRecentProject[] recentProjects = user.RecentProjects.GetAllProjects();
                if (recentProjects != null && recentProjects.Length > 0) {
                    for (int i = recentProjects.Length - 1; i >= 0; i--) {
                        IFogRecentProject project = recentProjects[i];
                        if (project.Exists && project.MxdFilePath.StartsWith(workspaceName, StringComparison.CurrentCultureIgnoreCase)) {
                            // row which represent the project
                            var row = recentProjectListView.Items.Add(project.Name);
                            // subtime which contains he project path
                            row.SubItems.Add(project.MxdFilePath);
                        }
                    }
                    if (recentProjectListView.Items.Count > 0) {
                        recentProjectListView.Items[0].Selected = true;
                    }
                    else {
                        recentProjectListView.Enabled = false;
                    }
                }
                recentProjectListView.EndUpdate();
            }
        }

        /// <summary>
        /// The list is usable only while the recent-project option is both enabled and checked. Its
        /// selection is hidden otherwise. With at least one row, the list may take focus first, and
        /// then focus moves to OK if it is enabled or to Cancel otherwise.
        /// </summary>
        private void SelectProjectRow(bool select) {
            recentProjectListView.Enabled = openRecentProjectRadioButton.Enabled && openRecentProjectRadioButton.Checked;
            recentProjectListView.HideSelection = !recentProjectListView.Enabled;

            if (recentProjectListView.Items.Count > 0) {
                if (select) {
                    recentProjectListView.Select();
                    recentProjectListView.Focus();
                }
                if (okButton.Enabled) {
                    okButton.Select();
                }
                else {
                    cancelButton.Select();
                }
            }
        }

        /// <summary>
        /// Enables or disables the option controls together, but not the user combo box, its add
        /// button, OK or Cancel. It then recomputes the column widths.
        /// </summary>
        private void SetAllControlsEnabledState(bool enabled) {
            openProjectGroupBox.Enabled = enabled;
            folderPathsGroupBox.Enabled = enabled;
            useWorkspaceCheckBox.Enabled = enabled;
            singleUserRadioButton.Enabled = enabled;
            multiUserRadioButton.Enabled = enabled;
            btnUseStandardPath.Enabled = enabled;
            ResizeProjectList();
        }

        /// <summary>
        /// Chooses the initial open option from the stored values and the size of the recent list.
        /// The local named useWorkspace holds the stored OPEN_RECENT_PROJECT value. Example:
        /// workspace mode on, list not empty, and neither open-workspace nor open-recent stored as
        /// true; then recent project is chosen. With an empty list, open-workspace (workspace mode)
        /// or open-project (otherwise) is forced and the recent option is disabled.
        /// </summary>
        private void LoadCorrectRadioButtonStates(IFogUser user) {
            // The list must already be populated before this method reads Items.Count.
            // LoadSettings calls PopulateRecentProjectsList first, so the count here reflects the
            // current user's list.
            bool useWorkspace = user.GetValue(DIALOG_ID, OPEN_RECENT_PROJECT, false);
            bool openProject = user.GetValue(DIALOG_ID, OPEN_PROJECT, false);
            bool openWorkspace = user.GetValue(DIALOG_ID, OPEN_WORKSPACE, false);

            bool isRecentProjectListEmpty = recentProjectListView.Items.Count == 0;
            openRecentProjectRadioButton.Enabled = !isRecentProjectListEmpty;

            if (useWorkspaceCheckBox.Checked) {
                if (isRecentProjectListEmpty) {
                    openWorkspaceRadioButton.Checked = true;
                }
                else if (!openWorkspace && !useWorkspace) {
                    openRecentProjectRadioButton.Checked = true;
                }
                else {
                    openWorkspaceRadioButton.Checked = openWorkspace;
                    openRecentProjectRadioButton.Checked = useWorkspace;
                }
            }
            else {
                if (isRecentProjectListEmpty) {
                    openProjectRadioButton.Checked = true;
                }
                else if (!openProject && !useWorkspace) {
                    openRecentProjectRadioButton.Checked = true;
                }
                else {
                    openProjectRadioButton.Checked = openProject;
                    openRecentProjectRadioButton.Checked = useWorkspace;
                }
            }
        }

        /// <summary>
        /// OK needs a user. In workspace mode it also needs a MyPC path, and in multi-user mode a
        /// real server path that passed validation. Example: workspace on, MyPC set, multi-user,
        /// server "D:\S" with m_isServerPathValid false, so OK is disabled. Without workspace mode
        /// OK only needs a user.
        /// </summary>
        private void UpdateOkButtonState() {
            if (UserName != null) {
                if (useWorkspaceCheckBox.Checked) {
                    if (myPCPathTextBox.Text != m_noValueText) {
                        if (multiUserRadioButton.Checked) {
                            if (serverPathTextBox.TextLength > 0 && serverPathTextBox.Text != m_noValueText) {
                                okButton.Enabled = m_isServerPathValid;
                            }
                            else {
                                okButton.Enabled = false;
                            }
                        }
                        else {
                            okButton.Enabled = true;
                        }
                    }
                    else {
                        okButton.Enabled = false;
                    }
                }
                else {
                    okButton.Enabled = true;
                }
            }
            else {
                okButton.Enabled = false;
            }
            // Focus is not moved while the server box or the list has it, so typing a path or
            // picking a row is not interrupted.
            if (!serverPathTextBox.Focused && !recentProjectListView.Focused) {
                if (okButton.Enabled) {
                    okButton.Select();
                }
                else {
                    cancelButton.Select();
                }
            }
        }

        /// <summary>
        /// Splits the list width into columns of one third minus 5 and two thirds. For example,
        /// width 300 gives 95 and 200, leaving a few pixels spare. The null check covers calls made
        /// before InitializeComponent has created the list.
        /// </summary>
        private void ResizeProjectList() {
            if (recentProjectListView != null) {
                int oneThird, twoThirds;
                Size tableSize = recentProjectListView.Size;
                oneThird = tableSize.Width / 3 - 5;
                twoThirds = recentProjectListView.Size.Width * 2 / 3;
                recentProjectListView.Columns[0].Width = oneThird;
                recentProjectListView.Columns[1].Width = twoThirds;
            }
        }

        /// <summary>
        /// Chooses the initial user. If a current user exists, it is loaded and every option is
        /// locked. Otherwise the stored "Last User" is loaded, or the first name in the list if
        /// none is stored. If the names list is empty, or loading fails, the options are disabled.
        /// Focus and OK state are recomputed only after m_initialization is cleared.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            try {
                m_initialization = true;
                string[] userNames = m_projectRepository.ConfigurationManager.GetAllUserNames();
                if (userNames != null && userNames.Length > 0) {
                    userNameComboBox.Items.AddRange(userNames);
                    if (m_projectRepository.ConfigurationManager.CurrentUser != null) {
                        UserName = m_projectRepository.ConfigurationManager.CurrentUser.UserName;
                        userNameComboBox.SelectedItem = UserName;
                        LoadSettings(UserName);
                        // This runs after selecting the user, because that selection raises
                        // TextChanged, and userNameComboBox_TextChanged enables all controls
                        // again.
                        SetAllControlsEnabledState(false);
                        userNameAddButton.Enabled = false;
                        userNameComboBox.Enabled = false;
                    }
                    else {
                        try {
                            // try to load last user
                            object lastUserName = m_projectRepository.ConfigurationManager.GlobalProperties.Get("Last User");
                            // If a last user is stored but no longer exists, nothing is selected
                            // and UserName stays null, so OK stays disabled.
                            if (lastUserName != null) {
                                IFogUser user = m_projectRepository.ConfigurationManager.GetUser(lastUserName.ToString());
                                if (user != null) {
                                    UserName = user.UserName;
                                    userNameComboBox.SelectedItem = UserName;
                                    LoadSettings(UserName);
                                }
                            }
                            else if (userNameComboBox.Items.Count > 0) {
                                // if there is no last user - just select first
                                userNameComboBox.SelectedIndex = 0;
                                UserName = (string)userNameComboBox.SelectedItem;
                                LoadSettings(UserName);
                            }
                        }
                        catch (Exception) {
                            SetAllControlsEnabledState(false);
                        }
                    }
                }
                else {
                    SetAllControlsEnabledState(false);
                }
                m_initialization = false;
                SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
                UpdateOkButtonState();
            }
            catch {
                throw;
            }
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            ResizeProjectList();
        }

        /// <summary>
        /// A double-click acts as OK, but only when OK is currently allowed.
        /// </summary>
        private void recentProjectListView_DoubleClick(object sender, EventArgs e) {
            if (okButton.Enabled) {
                okButton.PerformClick();
            }
        }

        private void myPCSelectPathButton_Click(object sender, EventArgs e) {
            try {
                // The dialog opens at the current text. If it is cancelled, the box keeps its
                // value, which is still validated and used to refilter the list.
                folderDialog.SelectedPath = myPCPathTextBox.Text;
                if (folderDialog.ShowDialog(this) == DialogResult.OK) {
                    myPCPathTextBox.Text = folderDialog.SelectedPath;
                }

                ValidateWorkspacePaths(myPCPathTextBox);
                if (userNameComboBox.SelectedItem != null) {
                    // MyPC is the workspace root for the recent-list filter, so changing it
                    // refilters the list. A placeholder becomes an empty prefix and matches all
                    // projects.
                    PopulateRecentProjectsList(userNameComboBox.SelectedItem.ToString(), MyPC);
                }
                SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
                UpdateOkButtonState();
            }
            catch (Exception exc) {
                CommonUtils.ShowErrorMessage(this, exc.ToString());
            }
        }

        private void externalPathSelectButton_Click(object sender, EventArgs e) {
            try {
                folderDialog.SelectedPath = externalPathTextBox.Text;
                if (folderDialog.ShowDialog(this) == DialogResult.OK) {
                    externalPathTextBox.Text = folderDialog.SelectedPath;
                }
                ValidateWorkspacePaths(externalPathTextBox);
                SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
                UpdateOkButtonState();
            }
            catch (Exception exc) {
                CommonUtils.ShowErrorMessage(this, exc.ToString());
            }
        }

        private void serverPathSelectButton_Click(object sender, EventArgs e) {
            try {
                // Validation is not called here. A new server path reaches ValidateWorkspacePaths
                // through the server box's TextChanged handler.
                folderDialog.SelectedPath = serverPathTextBox.Text;
                if (folderDialog.ShowDialog(this) == DialogResult.OK) {
                    serverPathTextBox.Text = folderDialog.SelectedPath;
                }
                SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
                UpdateOkButtonState();
            }
            catch (Exception exc) {
                CommonUtils.ShowErrorMessage(this, exc.ToString());
            }
        }

        /// <summary>
        /// Single-user mode disables the server row. That raises serverPathTextBox_EnabledChanged,
        /// which may reset the path to the placeholder.
        /// </summary>
        private void singleUserRadioButton_CheckedChanged(object sender, EventArgs e) {
            serverLabel.Enabled = !singleUserRadioButton.Checked;
            serverPathTextBox.Enabled = !singleUserRadioButton.Checked;
            serverPathSelectButton.Enabled = !singleUserRadioButton.Checked;
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        private void multiUserRadioButton_CheckedChanged(object sender, EventArgs e) {
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        /// <summary>
        /// Syncs the dependent controls with workspace mode. Open-workspace is offered only in
        /// workspace mode and open-project only outside it; both also require the open-project
        /// check box. If the recent option becomes unavailable while it is checked, the choice
        /// moves to open-workspace. The |= lines carry a checked choice over to the equivalent
        /// option; for example, switching workspace on while open-project is checked checks
        /// open-workspace, whose handler then clears open-project.
        /// </summary>
        private void useWorkspaceCheckBox_CheckedChanged(object sender, EventArgs e) {
            singleUserRadioButton.Enabled = multiUserRadioButton.Enabled = folderPathsGroupBox.Enabled = btnUseStandardPath.Enabled = useWorkspaceCheckBox.Checked;
            openWorkspaceRadioButton.Enabled = useWorkspaceCheckBox.Checked && openProjectCheckBox.Checked;
            openProjectRadioButton.Enabled = !useWorkspaceCheckBox.Checked && openProjectCheckBox.Checked;
            openRecentProjectRadioButton.Enabled = openProjectCheckBox.Checked && recentProjectListView.Items.Count != 0;

            if (!openRecentProjectRadioButton.Enabled && openRecentProjectRadioButton.Checked) {
                openRecentProjectRadioButton.Checked = false;
                openWorkspaceRadioButton.Checked = true;
            }
            if (useWorkspaceCheckBox.Checked) {
                openWorkspaceRadioButton.Checked |= openProjectRadioButton.Checked;
            }
            else {
                openProjectRadioButton.Checked |= openWorkspaceRadioButton.Checked;
            }
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        /// <summary>
        /// The radio buttons are enabled or disabled here, but their checked states are left
        /// unchanged.
        /// </summary>
        private void openProjectCheckBox_CheckedChanged(object sender, EventArgs e) {
            openProjectRadioButton.Enabled = openProjectCheckBox.Checked && !useWorkspaceCheckBox.Checked;
            openRecentProjectRadioButton.Enabled = openProjectCheckBox.Checked && recentProjectListView.Items.Count != 0;
            openWorkspaceRadioButton.Enabled = openProjectCheckBox.Checked && useWorkspaceCheckBox.Checked;
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        /// <summary>
        /// The three open options sit in one group, and these handlers clear the other two
        /// explicitly whenever one becomes checked.
        /// </summary>
        private void openProjectRadioButton_CheckedChanged(object sender, EventArgs e) {
            if (openProjectRadioButton.Checked) {
                openWorkspaceRadioButton.Checked = false;
                openRecentProjectRadioButton.Checked = false;
            }
            UpdateOkButtonState();
        }

        private void openWorkspaceRadioButton_CheckedChanged(object sender, EventArgs e) {
            if (openWorkspaceRadioButton.Checked) {
                openRecentProjectRadioButton.Checked = false;
                openProjectRadioButton.Checked = false;
            }
            UpdateOkButtonState();
        }

        private void openRecentProjectRadioButton_CheckedChanged(object sender, EventArgs e) {
            if (openRecentProjectRadioButton.Checked) {
                openWorkspaceRadioButton.Checked = false;
                openProjectRadioButton.Checked = false;
            }
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        /// <summary>
        /// Creates a user only if the name is not already known and AddUser succeeds. Selecting the
        /// new entry fires the selection handler, which saves the previous user and loads the new
        /// one. The name is remembered so that Cancel can remove it.
        /// </summary>
        private void userNameAddButton_Click(object sender, EventArgs e) {
            using (EnterCatalogueNameForm form = new EnterCatalogueNameForm(Resources.LABEL_USER_NAME, userNameAddButton)) {
                if (form.ShowDialog(this) == DialogResult.OK) {
                    string userName = form.valueTextBox.Text;
                    if (m_projectRepository.ConfigurationManager.GetUser(userName) == null) {
                        if (m_projectRepository.ConfigurationManager.AddUser(userName)) {
                            userNameComboBox.SelectedIndex = userNameComboBox.Items.Add(form.valueTextBox.Text);
                            try {
                                m_newUserNames.Add(userName);
                            }
                            catch (Exception exc) {
                                new FOGException(Resources.ERROR_LOGIN_DIALOG_ADD, exc, false);
                            }
                        }
                        else {
                            CommonUtils.ShowErrorMessage(this, Resources.ERROR_LOGIN_DIALOG_CREATE_USER);
                        }
                    }
                    else {
                        CommonUtils.ShowWarningMessage(this, Resources.ERROR_LOGIN_DIALOG_EXIST);
                    }
                }
            }
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        private void multiUserRadioButton_Click(object sender, EventArgs e) {
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        private void singleUserRadioButton_Click(object sender, EventArgs e) {
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        private void openProjectCheckBox_Click(object sender, EventArgs e) {
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        private void openProjectRadioButton_Click(object sender, EventArgs e) {
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        private void openWorkspaceRadioButton_Click(object sender, EventArgs e) {
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        private void openRecentProjectRadioButton_Click(object sender, EventArgs e) {
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        private void useWorkspaceCheckBox_Click(object sender, EventArgs e) {
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        private void okButton_Click(object sender, EventArgs e) {
            // Settings are saved before the dialog closes. The caller then reads the public
            // properties from the still-existing controls.
            SaveSettings(UserName);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Removes every user created in this session. A failure for one user is handled inside the
        /// loop, so the remaining users are still tried. The dialog then closes with Cancel in
        /// every case.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e) {
            try {
                foreach (string witchUserName in m_newUserNames) {
                    try {
                        m_projectRepository.ConfigurationManager.RemoveUser(witchUserName);
                    }
                    catch (Exception exc) {
                        if (witchUserName != null) {
                            new FOGException(Resources.LOGIN_CANT_REMOVE_USER + " '" + witchUserName + "'", exc, false);
                        }
                        else {
                            new FOGException(Resources.LOGON_NO_USERNAME_TO_REMOVE);
                        }
                    }
                }
            }
            catch (Exception exc) {
                new FOGException(Resources.LOGON_UNEXPECTED_ERROR, exc, false);
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e) {
            ShowHelp();
        }

        /// <summary>
        /// Outside initialization, the user being left is saved before switching, so edits made for
        /// that user are kept. A null selection would throw in ToString.
        /// </summary>
        private void userNameComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_initialization) {
                SaveSettings(UserName);
                UserName = userNameComboBox.SelectedItem.ToString();
                LoadSettings(UserName);
            }

            UpdateOkButtonState();
        }

        private void userNameComboBox_DropDownClosed(object sender, EventArgs e) {
            SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
            UpdateOkButtonState();
        }

        /// <summary>
        /// With a drop-down list style, Text changes whenever the selection changes, so every
        /// selection change re-enables all option controls.
        /// </summary>
        private void userNameComboBox_TextChanged(object sender, EventArgs e) {
            SetAllControlsEnabledState(true);
        }

        /// <summary>
        /// Entering a path box clears the placeholder so a path can be typed. Leaving the box empty
        /// does not restore the placeholder.
        /// </summary>
        private void PathTextBox_Enter(object sender, EventArgs e) {
            TextBox requester = sender as TextBox;
            if (requester != null && requester.Text == m_noValueText) {
                requester.Clear();
            }
        }

        /// <summary>
        /// Only the server box is wired to this handler, so typing there is validated on every
        /// change.
        /// </summary>
        private void PathTextBox_TextChanged(object sender, EventArgs e) {
            ValidateWorkspacePaths(sender as TextBox);
            UpdateOkButtonState();
        }

        /// <summary>
        /// When the server row is disabled, an empty or invalid path is replaced by the placeholder
        /// and counted as valid, so it cannot block OK in single-user mode. A valid path is kept
        /// for when multi-user mode returns.
        /// </summary>
        private void serverPathTextBox_EnabledChanged(object sender, EventArgs e) {
            if (!serverPathTextBox.Enabled) {
                if (serverPathTextBox.TextLength == 0 || !m_isServerPathValid) {
                    serverPathTextBox.Text = m_noValueText;
                    m_isServerPathValid = true;
                    serverPathTextBox.BackColor = SystemColors.Control;
                    serverPathTextBox.ForeColor = SystemColors.WindowText;
                }
            }
            UpdateOkButtonState();
        }

        /// <summary>
        /// Creates My_PC, External and Server subfolders under the chosen folder and fills the
        /// three boxes. For example, picking "D:\Work" gives "D:\Work\My_PC", "D:\Work\External"
        /// and "D:\Work\Server". The server box is filled last, so its TextChanged validation
        /// already sees the two new paths. A folder that cannot be created stops the method before
        /// any box changes.
        /// </summary>
        private void btnUseStandardPath_Click(object sender, EventArgs e) {
            if (folderDialog.ShowDialog(this) != DialogResult.OK) {
                return;
            }

            string selectedPath = folderDialog.SelectedPath;
            try {
                string myPCPath = Path.Combine(selectedPath, MY_PC_DEFAULT_FOLDER_NAME);
                string externalPath = Path.Combine(selectedPath, EXTERNAL_DEFAULT_FOLDER_NAME);
                string serverPath = Path.Combine(selectedPath, SERVER_DEFAULT_FOLDER_NAME);

                CreateDirectoryIfNotExists(myPCPath);
                CreateDirectoryIfNotExists(externalPath);
                CreateDirectoryIfNotExists(serverPath);

                myPCPathTextBox.Text = myPCPath;
                externalPathTextBox.Text = externalPath;
                serverPathTextBox.Text = serverPath;

                if (userNameComboBox.SelectedItem != null) {
                    PopulateRecentProjectsList(userNameComboBox.SelectedItem.ToString(), myPCPathTextBox.Text);
                }
                SelectProjectRow(openRecentProjectRadioButton.Checked && openProjectCheckBox.Checked);
                UpdateOkButtonState();
            }
            catch (UnauthorizedAccessException) {
                CommonUtils.ShowWarningMessage(this, Resources.WORKSPACE_FOLDER_MUST_HAVE_WRITE_PERMISSIONS);
            }
            catch (Exception exc) {
                CommonUtils.ShowErrorMessage(this, exc.ToString());
            }
        }

        private void ShowTooltip(TextBox textBox, ToolTip toolTip, string message, int duration) {
            try {
                if (string.IsNullOrEmpty(message)) {
                    toolTip.Hide(textBox);
                    return;
                }
                // The tip is placed just past the last character of the text, shifted 10 pixels
                // right and 7 down.
                Point tooltipPoint = textBox.GetPositionFromCharIndex(textBox.Text.Length - 1);
                tooltipPoint.Offset(10, 7);
                // A duration of -1 shows the tip without a timeout. Any other value hides it after
                // that many milliseconds.
                if (duration != -1) {
                    toolTip.Show(message, textBox, tooltipPoint, duration);
                }
                else {
                    toolTip.Show(message, textBox, tooltipPoint);
                }
            }
            catch (Exception exc) {
                // Tooltip errors are written to the trace output only, so a display problem never
                // interrupts validation.
                Trace.WriteLine(exc.ToString());
            }
        }
    }
}
