/*
 * Shows a logon dialog where the user picks or adds a user name, chooses workspace and single- or
 * multi-user mode, sets three workspace folders and chooses how a project opens on logon. It edits
 * one FogLogonUserSettingsAdapter, exposed as LogonSessionSettings. A FogDataItemControlMediator
 * copies values in both directions between that adapter and the controls. Handlers write to the
 * adapter, and its PropertyChanged event refreshes the bound controls, the recent-project list,
 * the OK button and the server path colouring. OnLoad fills the user list and attaches the adapter
 * to the mediator. OK saves the adapter; Cancel removes any users added while the dialog was open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;

namespace FOG.Project.ProjectManagement.Dialogs
{
	/// <summary>
	/// Summary description for LogonDialog.
	/// </summary>
    partial class GalrovelLogonDialog : StandardApplicationDialog 
	{
        /// <summary>
        /// Subfolder names that btnUseStandardPath_Click creates under the chosen root folder, one
        /// each for the My PC, external and server workspace paths.
        /// </summary>
        private const string MY_PC_DEFAULT_FOLDER_NAME = "My_PC";
        private const string EXTERNAL_DEFAULT_FOLDER_NAME = "External";
        private const string SERVER_DEFAULT_FOLDER_NAME = "Server";

        /// <summary>
        /// Supplies the configuration manager used for users, global properties and the current MXD
        /// file.
        /// </summary>
        private readonly IFogProjectRepository m_projectRepository;

        /// <summary>
        /// Keeps the controls and LogonSessionSettings in step. Each Bind call registers a setter
        /// that writes a control from the adapter, a getter that writes the adapter from the
        /// control, and the adapter property that triggers the refresh.
        /// </summary>
        private readonly FogDataItemControlMediator<FogLogonUserSettingsAdapter> m_mediator;
        /// <summary>
        /// Placeholder shown in an empty path text box. The path getters turn it back into an empty
        /// string, so it never reaches the settings as a real path.
        /// </summary>
        private readonly string m_noValueText = Common.Properties.Resources.NO_VALUE;

        /// <summary>
        /// True while OnLoad fills the user combo box, so userNameComboBox_SelectedIndexChanged
        /// does not write partial selections into LogonSessionSettings.
        /// </summary>
        private bool m_initialization = true;

        /// <summary>
        /// Users created through userNameAddButton during this dialog. cancelButton_Click removes
        /// them from the configuration so that Cancel leaves no new users behind.
        /// </summary>
        private readonly List<String> m_newUserNames = new List<string>();

        /// <summary>
        /// showMxdPath marks a session started for an external MXD file. It shows the read-only MXD
        /// path and hides the project-opening options.
        /// </summary>
        public GalrovelLogonDialog(IFogProjectRepository repository, bool showMxdPath)
		{
			InitializeComponent();

            // The adapter is created before any binding because every binding and the
            // PropertyChanged handler below read and write this instance.
            LogonSessionSettings = new FogLogonUserSettingsAdapter
                                       {
                                           ConfigurationManager = repository.ConfigurationManager,
                                           IsSessionInvokedByExternalMxd = showMxdPath
                                       };
            m_projectRepository = repository;

            DialogHelpCode = FogHelpCodes.LogonDialog;

            m_mediator = new FogDataItemControlMediator
                <FogLogonUserSettingsAdapter>();

            // The combo box is a DropDownList, so the selected item is the user name string itself
            // and maps straight to UserName.
            m_mediator.Bind(new FogComboboxBinding
                                <FogLogonUserSettingsAdapter>(userNameComboBox)
                                {
                                    ControlSetter = (box, settings) => box.SelectedItem = settings.UserName,
                                    ControlGetter = (box, settings) => settings.UserName = (string) box.SelectedItem,
                                    ItemMemberExpression = settings => settings.UserName
                                });

            // An empty MyPcPath is shown as the placeholder text. On the way back the placeholder
            // becomes string.Empty, so a box reading "no value" stores no path.
            m_mediator.BindTextBoxToProperty(myPCPathTextBox,
                (box, settings) => box.Text = string.IsNullOrEmpty(settings.MyPcPath) ? m_noValueText : settings.MyPcPath,
                (box, settings) => settings.MyPcPath = box.Text != m_noValueText ? box.Text : string.Empty,
                settings => settings.MyPcPath);

            m_mediator.BindTextBoxToProperty(serverPathTextBox,
                (box, settings) => box.Text = string.IsNullOrEmpty(settings.ServerPath) ? m_noValueText : settings.ServerPath,
                (box, settings) => settings.ServerPath = box.Text != m_noValueText ? box.Text : string.Empty,
                settings => settings.ServerPath);

            m_mediator.BindTextBoxToProperty(externalPathTextBox,
                (box, settings) => box.Text = string.IsNullOrEmpty(settings.ExternalPath) ? m_noValueText : settings.ExternalPath,
                (box, settings) => settings.ExternalPath = box.Text != m_noValueText ? box.Text : string.Empty,
                settings => settings.ExternalPath);

            // Besides the checked state, the setter disables the box while the adapter forbids
            // switching workspace mode. That flag is listed as a second trigger so a change to it
            // alone still refreshes the box.
            m_mediator.BindCheckBoxToProperty(useWorkspaceCheckBox,
                                              (box, settings) =>
                                                  {
                                                      box.Checked = settings.IsWorkspaceSession;
                                                      box.Enabled = !settings.IsWorkspaceSessionSwitchProhibited;
                                                  },
                                              (box, settings) => settings.IsWorkspaceSession = box.Checked,
                                              settings => settings.IsWorkspaceSession,
                                              settings => settings.IsWorkspaceSessionSwitchProhibited);
            
            // The two radio buttons act as one boolean: single-user checked means
            // IsSingleUserSession is true, and the multi-user button always shows the opposite.
            m_mediator.Bind(new FogRadioPairBinding<FogLogonUserSettingsAdapter>(singleUserRadioButton, multiUserRadioButton)
                                {
                                    ControlSetter = (yesButton, noButton, settings) =>
                                                        {
                                                            yesButton.Checked = settings.IsSingleUserSession;
                                                            noButton.Checked = !settings.IsSingleUserSession;
                                                        },
                                    ControlGetter = (yesButton, noButton, settings) => settings.IsSingleUserSession = yesButton.Checked,
                                    ItemMemberExpression = settings => settings.IsSingleUserSession
                                });

            m_mediator.BindCheckBoxToProperty(openProjectCheckBox,
                (box, settings) => box.Checked = settings.ShouldOpenProjectOnLogon,
                (box, settings) => settings.ShouldOpenProjectOnLogon = box.Checked,
                settings => settings.ShouldOpenProjectOnLogon);

            // Each radio button maps to one FogProjectOpeningOnLogonWay value. The binding checks
            // the button whose value matches OpeningOnLogonWay and writes back the value of the
            // checked one.
            m_mediator.Bind(new FogEnumerationRadioButtonsBinding<FogLogonUserSettingsAdapter, FogProjectOpeningOnLogonWay>(
                                new[]
                                    {
                                        new FogEnumerationRadioButtonsBinding<FogLogonUserSettingsAdapter, FogProjectOpeningOnLogonWay>.RadioButtonBindingToValue
                                            {Button = openWorkspaceRadioButton, Value = FogProjectOpeningOnLogonWay.FromWorkspace},
                                        new FogEnumerationRadioButtonsBinding<FogLogonUserSettingsAdapter, FogProjectOpeningOnLogonWay>.RadioButtonBindingToValue
                                            {Button = openRecentProjectFromListRadioButton, Value = FogProjectOpeningOnLogonWay.FromProjectList},
                                        new FogEnumerationRadioButtonsBinding<FogLogonUserSettingsAdapter, FogProjectOpeningOnLogonWay>.RadioButtonBindingToValue
                                            {Button = openLastProjectRadioButton, Value = FogProjectOpeningOnLogonWay.Recent}
                                    })
            {
                ValueExtracter = settings => settings.OpeningOnLogonWay,
                ValueSetter = (settings, way) => settings.OpeningOnLogonWay = way,
                ItemMemberExpression = settings => settings.OpeningOnLogonWay,
            });

            // First of two bindings on the same list view. This one handles only selection: rows
            // match SelectedProjectPathInList by their second column, which holds the MXD path.
            m_mediator.Bind(new FogListViewBinding<FogLogonUserSettingsAdapter>(recentProjectListView)
                                {
                                    ControlSetter = (view, settings) =>
                                                        {
                                                            for (int i = 0; i < view.Items.Count; i++)
                                                            {
                                                                ListViewItem item = view.Items[i];
                                                                // Rows without a path column are left untouched,
                                                                // because their selection cannot be matched.
                                                                if (item.SubItems.Count >= 2)
                                                                {
                                                                    string itemMxdPath = item.SubItems[1].Text;
                                                                    item.Selected = itemMxdPath == settings.SelectedProjectPathInList;
                                                                }
                                                            }
                                                        },
                                    ControlGetter = (view, settings) =>
                                                        {
                                                            // With nothing selected the getter leaves
                                                            // SelectedProjectPathInList as it was, so clicking
                                                            // empty space does not clear the choice.
                                                            if (view.SelectedItems.Count > 0)
                                                            {
                                                                ListViewItem item = view.SelectedItems[0];
                                                                settings.SelectedProjectPathInList = item.SubItems.Count < 2 ? null :
                                                                    item.SubItems[1].Text;
                                                            }
                                                        },
                                    ItemMemberExpression = settings => settings.SelectedProjectPathInList,
                                });

            // Second binding on the list view. It has no getter and rebuilds the rows whenever
            // RecentProjects changes.
            m_mediator.Bind(new FogListViewBinding<FogLogonUserSettingsAdapter>(recentProjectListView)
                                {
                                    ControlSetter = PopulateRecentProjectsList,
                                    ItemMemberExpression = settings => settings.RecentProjects,
                                });

		    // Order matters: controls are refreshed from the adapter first, then the list enabled
		    // state, OK state and server colour are worked out from the updated values.
		    LogonSessionSettings.PropertyChanged += (sender, args) =>
		                                                {
		                                                    m_mediator.UpdateControlValuesForProperty(args.PropertyName);
		                                                    UpdateRecentProjectsListControl();
		                                                    UpdateOkButtonState();
                                                            ResetServerPathColorIfContentIsEmpty();
		                                                };

            //set the mxd file path TextBox
		    try
		    {
                // Hiding the project group shrinks the form by its height plus a 10-pixel gap. For
                // example, Height 500 with a 150-pixel group gives 340, and the minimum height
                // becomes 336.
                if (showMxdPath)
		        {
		            //DO NOT MUTE VALUE OF THE 
		            //ConfigurationManager.CurrentMxdFile

		            mxdFilePath.Text = m_projectRepository.ConfigurationManager.CurrentMxdFile ?? string.Empty;
		            FormBorderStyle = FormBorderStyle.FixedDialog;
                    int newHeight = Height - openProjectGroupBox.Height - 10;
                    MinimumSize = new Size(Width, newHeight - 4);
                    Height = newHeight;

                    openProjectGroupBox.Visible = false;
                    PathLabel.Visible = true;
                    mxdFilePath.Visible = true;
                }
                else
                {
                    FormBorderStyle = FormBorderStyle.Sizable;
                    openProjectGroupBox.Visible = true;
                    // The group takes over the space left free by the hidden MXD path row and its
                    // 10-pixel gap.
                    openProjectGroupBox.Height += mxdFilePath.Height + 10;
                    PathLabel.Visible = false;
                    mxdFilePath.Visible = false;
                }
                // Logo and title loading sit inside the try, so a failure there also drops into
                // the catch below.
                LoadLogo();
                UpdateTitle();
		    }
		    catch (Exception)
		    {
                // Any failure in the layout above falls back to the layout without the MXD path.
                FormBorderStyle = FormBorderStyle.Sizable;
                openProjectGroupBox.Visible = true;
		        openProjectGroupBox.Height += mxdFilePath.Height + 10;
		        PathLabel.Visible = false;
		        mxdFilePath.Visible = false;
            }
		}

		/// <summary>
		/// Passed to LogonSessionSettings in OnLoad. A value assigned after OnLoad has run does not
		/// reach the adapter.
		/// </summary>
		public IWorkspaceLocationValidator WorkspaceLocationValidator { get; set; }

        public FogLogonUserSettingsAdapter LogonSessionSettings { get; private set; }
        private void LoadLogo()
        {
            // The UI culture is set on the current thread before the logo is read, so the
            // culture-specific resource is picked.
            Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
            logoPicture.Image = 
                logoPicture.ErrorImage =
                logoPicture.InitialImage = Common.Properties.Resources.FOG_LOGO;
        }

	    private void UpdateTitle()
	    {
	        // The resource string is a format template that receives the application name as its
	        // first argument.
	        Text = String.Format(Common.Properties.Resources.LOGON_DIALOG_TEXT_TEMPLATE,
	                                                  Fog.Application.AbstractApplicationDescription.ApplicationName);
	    }

	    /// <summary>
	    /// Checks the path in requester and colours boxes red or back to normal. The pairwise
	    /// comparisons use the paths stored in LogonSessionSettings, not the box texts, so the
	    /// adapter must already hold the new value. An empty or placeholder box skips all checks,
	    /// is treated as invalid and turns red.
	    /// </summary>
	    private void ValidateWorkspacePaths(TextBox requester)
	    {
	        bool valid = false;
	        bool areServerAndMyPcPathsDifferent = true;
            bool areServerAndExternalPathsDifferent = true;
            bool areExternalAndMyPcPathsDifferent = true;

	        if (requester.Text != m_noValueText &&
                requester.TextLength > 0)
	        {
	            // A missing folder or a folder without write access stops the checks early. Only
	            // requester turns red, and the other boxes keep their colours.
	            if (!FileSystemContext.Default.DirectoryExists(requester.Text))
	            {
	                ShowTooltip(requester, toolTip1, Common.Properties.Resources.WORKSPACE_FOLDER_MUST_EXIST, 5000);
	                requester.BackColor = Color.Red;
	                requester.ForeColor = Color.White;
	                return;
	            }

                if (!FileSystemContext.Default.HasWriteAccessToDirectory(requester.Text))
                {
                    ShowTooltip(requester, toolTip1, Common.Properties.Resources.WORKSPACE_FOLDER_MUST_HAVE_WRITE_PERMISSIONS, 5000);
                    requester.BackColor = Color.Red;
                    requester.ForeColor = Color.White;
                    return;
                }

	            areServerAndMyPcPathsDifferent = LogonSessionSettings.ServerPath != LogonSessionSettings.MyPcPath;
                areServerAndExternalPathsDifferent = LogonSessionSettings.ServerPath != LogonSessionSettings.ExternalPath;
                areExternalAndMyPcPathsDifferent = LogonSessionSettings.MyPcPath != LogonSessionSettings.ExternalPath;
	            
                // Each clash is reported only on a box that takes part in it. For example, if
                // ServerPath equals MyPcPath, a request from the external box gets no message for
                // that pair and goes on to test its own pairs.
                if (!areServerAndMyPcPathsDifferent &&
                    requester != externalPathTextBox)
	            {
	                ShowTooltip(requester, toolTip1, Common.Properties.Resources.MESSAGE_SERVER_AND_MYPC_PATHS_MUST_DIFFER, 5000);
	            }
	            else if (!areServerAndExternalPathsDifferent &&
                    requester != myPCPathTextBox)
	            {
                    ShowTooltip(requester, toolTip1, Common.Properties.Resources.MESSAGE_SERVER_AND_EXTERNAL_PATHS_MUST_DIFFER, 5000);
                }
	            else if (!areExternalAndMyPcPathsDifferent &&
                    requester != serverPathTextBox)
	            {
                    ShowTooltip(requester, toolTip1, Common.Properties.Resources.MESSAGE_MYPC_AND_EXTERNAL_PATHS_MUST_DIFFER, 5000);
                }
	            else
	            {
	                valid = true;
	            }
	        }

	        // Reached when a clash was found or the box was empty, so requester is marked even
	        // when the message went to another pair.
	        if (!valid)
	        {
	            requester.BackColor = Color.Red;
	            requester.ForeColor = Color.White;
	        }

	        // A box returns to normal colours only when its path differs from both other paths.
	        // For example, with ServerPath equal to ExternalPath, the My PC box is reset but the
	        // server and external boxes keep their colour.
	        if (areServerAndMyPcPathsDifferent &&
	            areExternalAndMyPcPathsDifferent)
	        {
	            myPCPathTextBox.BackColor = SystemColors.Control;
	            myPCPathTextBox.ForeColor = SystemColors.WindowText;
	        }

            if (areServerAndMyPcPathsDifferent &&
                areServerAndExternalPathsDifferent)
            {
                serverPathTextBox.BackColor = SystemColors.Control;
                serverPathTextBox.ForeColor = SystemColors.WindowText;
            }

            if (areExternalAndMyPcPathsDifferent &&
                areServerAndExternalPathsDifferent)
            {
                externalPathTextBox.BackColor = SystemColors.Control;
                externalPathTextBox.ForeColor = SystemColors.WindowText;
            }
	    }

        /// <summary>
        /// Rebuilds the rows from settings.RecentProjects in reverse order, so the last array entry
        /// becomes the top row. BeginUpdate and EndUpdate keep the list from redrawing on each
        /// added row.
        /// </summary>
        private static void PopulateRecentProjectsList(ListView listView, FogLogonUserSettingsAdapter settings)
        {
            listView.BeginUpdate();
            listView.Items.Clear();
            IFogRecentProject[] lastProjects = settings.RecentProjects;
            if (lastProjects != null && lastProjects.Length > 0)
            {
                // Each row holds the project name and, as its second column, the MXD path, which
                // the selection binding matches on.
                for (int i = lastProjects.Length - 1; i >= 0; i--)
                {
                    IFogRecentProject project = lastProjects[i];
                    listView.Items.Add(project.Name).SubItems.Add(project.MxdFilePath);
                }

                if (listView.Items.Count > 0)
                {
                    // Preselects the top row by its path. For example, with projects [A, B, C], C
                    // is shown first and C's path becomes SelectedProjectPathInList.
                    settings.SelectedProjectPathInList = lastProjects[lastProjects.Length - 1].MxdFilePath;
                }
                else
                {
                    listView.Enabled = false;
                    settings.SelectedProjectPathInList = null;
                }
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// The list is active only when a project is to be opened on logon and the way chosen is
        /// "from project list".
        /// </summary>
        private void UpdateRecentProjectsListControl()
        {
            ActivateRecentProjectsList(LogonSessionSettings.ShouldOpenProjectOnLogon &&
                LogonSessionSettings.OpeningOnLogonWay == FogProjectOpeningOnLogonWay.FromProjectList);
        }

        /// <summary>
        /// Selection is hidden while the list is disabled. With no rows the method stops before
        /// moving focus.
        /// </summary>
        private void ActivateRecentProjectsList(bool select)
        {
            recentProjectListView.Enabled = select;
            recentProjectListView.HideSelection = !recentProjectListView.Enabled;
            if (recentProjectListView.Items.Count == 0)
            {
                return;
            }
            // The list gets focus first, but focus then moves to OK if it is enabled, otherwise to
            // Cancel, so Enter confirms the dialog directly.
            if (select)
            {
                recentProjectListView.Select();
                recentProjectListView.Focus();
            }
            if (okButton.Enabled)
            {
                okButton.Select();
                return;
            }
            cancelButton.Select();
        }

	    /// <summary>
	    /// Enables or disables the option groups together. Column widths are recomputed because
	    /// enabling can change the list's layout.
	    /// </summary>
	    private void SetAllControlsEnabledState(bool enabled)
	    {
	        openProjectGroupBox.Enabled = enabled;
	        folderPathsGroupBox.Enabled = enabled;
	        useWorkspaceCheckBox.Enabled = enabled;
	        singleUserRadioButton.Enabled = enabled;
	        multiUserRadioButton.Enabled = enabled;
	        btnUseStandardPath.Enabled = enabled;
            ResizeProjectList();
	    }

	    /// <summary>
	    /// OK is enabled only while the adapter reports the settings are enough to log on.
	    /// </summary>
	    private void UpdateOkButtonState()
		{
		    okButton.Enabled = LogonSessionSettings.
		        AreSettingsEnoughForLogon();

            // Focus is not moved while the server path box or the project list has it, so a
            // refresh does not pull focus away from the control the user is working in.
            if (!serverPathTextBox.Focused && !recentProjectListView.Focused)
            {
                if (okButton.Enabled)
                {
                    okButton.Select();
                    return;
                }
                cancelButton.Select();
            }
            
		}

        /// <summary>
        /// Splits the list width into one third for the name column, less 5 pixels, and two thirds
        /// for the path. For example, width 300 gives columns of 95 and 200. The null check covers
        /// calls that come before InitializeComponent has created the list, such as an early
        /// resize.
        /// </summary>
        private void ResizeProjectList()
        {
            if (recentProjectListView != null)
                {
                    int widthColumn1 = recentProjectListView.Size.Width / 3 - 5;
                    int widthColumn2 = recentProjectListView.Size.Width * 2 / 3;
                    recentProjectListView.Columns[0].Width = widthColumn1;
                    recentProjectListView.Columns[1].Width = widthColumn2;
                }
        }

		protected override void OnLoad(EventArgs e)
		{
            try
            {
                base.OnLoad(e);
                // Set again here because OnLoad can run after the constructor has already set it.
                m_initialization = true;

                // The validator must be in the adapter before the mediator first reads values from
                // it below.
                LogonSessionSettings.WorkspaceLocationValidator = WorkspaceLocationValidator;
                try
                {
                    string[] userNames = m_projectRepository.ConfigurationManager.GetAllUserNames();
                    // With no stored users, UserName is set to empty, which disables the options
                    // below until a user is added.
                    if (userNames != null && userNames.Length > 0)
                    {
                        userNameComboBox.Items.AddRange(userNames.Cast<object>().ToArray());
                        LogonSessionSettings.UserName = GetCurrentUserNameInDialog();
                    }
                    else
                    {
                        LogonSessionSettings.UserName = string.Empty;
                    }
                    // Initialize must come before CurrentItem is assigned, so the controls are
                    // filled from the adapter only after the bindings are ready.
                    m_mediator.Initialize();
                    m_mediator.CurrentItem = LogonSessionSettings;
                    // Options are locked when there is no user yet or a user is already logged in.
                    if (string.IsNullOrEmpty(LogonSessionSettings.UserName) ||
                        m_projectRepository.ConfigurationManager.CurrentUser != null) 
                    {
                        SetAllControlsEnabledState(false);
                    }

                    // With a user already logged in, the user cannot be changed or added either.
                    if (!string.IsNullOrEmpty(LogonSessionSettings.UserName) &&
                        m_projectRepository.ConfigurationManager.CurrentUser != null)
                    {
                        userNameAddButton.Enabled = false;
                        userNameComboBox.Enabled = false;
                    }
                }
                catch (Exception ex)
                {
                    SetAllControlsEnabledState(false);
                    CommonUtils.ShowErrorMessage(this, ex.ToString());
                }
                // Cleared before the final refresh, so later combo box selections write through to
                // the adapter.
                m_initialization = false;
                UpdateRecentProjectsListControl();
                UpdateOkButtonState();
                UpdateWorkspaceModeDependentControls();
            }
            catch (Exception exc)
            {
                CommonUtils.ShowErrorMessage(this, exc.ToString());
            }
        }

        /// <summary>
        /// Picks the user to show first. A logged-in user wins, then the user named by the "Last
        /// User" global property, then the first combo item. If "Last User" is stored but no longer
        /// found, the result is null rather than the first item.
        /// </summary>
        private string GetCurrentUserNameInDialog()
        {
            if (m_projectRepository.ConfigurationManager.CurrentUser != null)
            {
                return m_projectRepository.ConfigurationManager.CurrentUser.UserName;
            }

            object result = m_projectRepository.ConfigurationManager.GlobalProperties.Get("Last User");
            if (result != null)
            {
                IFogUser user = m_projectRepository.ConfigurationManager.GetUser(result.ToString());
                if (user != null)
                {
                    return user.UserName;
                }    
            }
            else if (userNameComboBox.Items.Count > 0)
            {
                return (string) userNameComboBox.Items[0];
            }

            return null;
        }

	    /// <summary>
	    /// Keeps the column split in step with the list's width when the form is resized.
	    /// </summary>
	    protected override void OnResize(EventArgs e)
	    {
            base.OnResize(e);
            ResizeProjectList();
	    }

		/// <summary>
		/// Double-clicking a recent project counts as OK, but only when the settings allow logon.
		/// </summary>
		private void recentProjectListView_DoubleClick(object sender, EventArgs e)
		{
            if (okButton.Enabled)
            {
                okButton.PerformClick();
            }
		}

        /// <summary>
        /// The dialog opens at the current path. Cancelling it leaves the path unchanged, but
        /// validation still runs on whatever the box holds.
        /// </summary>
        private void myPCSelectPathButton_Click(object sender, EventArgs e)
        {
            try
            {
                folderDialog.SelectedPath = LogonSessionSettings.MyPcPath;
                if ( folderDialog.ShowDialog(this) == DialogResult.OK )
                {
                    LogonSessionSettings.MyPcPath = folderDialog.SelectedPath;
                }
                ValidateWorkspacePaths(myPCPathTextBox);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowErrorMessage(this, ex.ToString());
            }
        }

	    private void externalPathSelectButton_Click(object sender, EventArgs e)
	    {
	        try
	        {
	            folderDialog.SelectedPath = LogonSessionSettings.ExternalPath;
	            if (folderDialog.ShowDialog(this) == DialogResult.OK)
	            {
	                LogonSessionSettings.ExternalPath = folderDialog.SelectedPath;
	            }
                ValidateWorkspacePaths(externalPathTextBox);
	        }
	        catch (Exception ex)
	        {
	            CommonUtils.ShowErrorMessage(this, ex.ToString());
	        }
	    }

	    /// <summary>
	    /// The server box has PathTextBox_TextChanged wired in the designer, so a text change on it
	    /// runs the validation rather than this handler.
	    /// </summary>
	    private void serverPathSelectButton_Click(object sender, EventArgs e)
	    {
	        try
	        {
	            folderDialog.SelectedPath = LogonSessionSettings.ServerPath;
	            if (folderDialog.ShowDialog(this) == DialogResult.OK)
	            {
	                LogonSessionSettings.ServerPath = folderDialog.SelectedPath;
	            }
	        }
	        catch (Exception ex)
	        {
	            CommonUtils.ShowErrorMessage(this, ex.ToString());
	        }
	    }

        /// <summary>
        /// The server path panel only applies to multi-user sessions, so it is disabled while
        /// single-user is checked.
        /// </summary>
        private void singleUserRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            pnlServerPath.Enabled = !singleUserRadioButton.Checked;
        }

        private void useWorkspaceCheckBox_CheckedChanged(object sender, EventArgs e)
		{   
            UpdateWorkspaceModeDependentControls();
		}

        /// <summary>
        /// Mode and path controls follow the workspace check box. "Open workspace" is offered only
        /// in workspace mode and "open last project" only outside it, and both need project opening
        /// turned on.
        /// </summary>
        private void UpdateWorkspaceModeDependentControls()
        {
            multiUserRadioButton.Enabled = singleUserRadioButton.Enabled =
                folderPathsGroupBox.Enabled = btnUseStandardPath.Enabled = useWorkspaceCheckBox.Checked;   
            openWorkspaceRadioButton.Enabled = useWorkspaceCheckBox.Checked && openProjectCheckBox.Checked;
            openLastProjectRadioButton.Enabled = !useWorkspaceCheckBox.Checked && openProjectCheckBox.Checked;
            // "From project list" also needs at least one recent project.
            openRecentProjectFromListRadioButton.Enabled = openProjectCheckBox.Checked && recentProjectListView.Items.Count != 0;
            // If "from project list" is checked but no longer enabled, the choice falls back to
            // opening the workspace through the adapter, so the bound radio buttons follow.
            if (!openRecentProjectFromListRadioButton.Enabled &&
                openRecentProjectFromListRadioButton.Checked)
            {
                LogonSessionSettings.OpeningOnLogonWay = FogProjectOpeningOnLogonWay.FromWorkspace;
            }
            // Carries the choice across the mode switch. Whichever of "open workspace" or "open
            // last project" is now in use takes the checked state of the one just disabled.
            if (useWorkspaceCheckBox.Checked)
            {
                openWorkspaceRadioButton.Checked = openLastProjectRadioButton.Checked;
            }
            else
            {
                openLastProjectRadioButton.Checked = openWorkspaceRadioButton.Checked;
            }
        }

        /// <summary>
        /// Sets the same enabled rules as UpdateWorkspaceModeDependentControls for the three
        /// opening options, without touching their checked states.
        /// </summary>
        private void openProjectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            openLastProjectRadioButton.Enabled = openProjectCheckBox.Checked && !useWorkspaceCheckBox.Checked;
            openRecentProjectFromListRadioButton.Enabled = openProjectCheckBox.Checked && recentProjectListView.Items.Count != 0;
            openWorkspaceRadioButton.Enabled = openProjectCheckBox.Checked && useWorkspaceCheckBox.Checked;
        }

		private void userNameAddButton_Click(object sender, EventArgs e)
		{   
			try
			{     
			    string userName;
                // Asks for a name in a modal form. Cancelling it adds nothing.
                using (EnterCatalogueNameForm form = new EnterCatalogueNameForm(Common.Properties.Resources.LABEL_USER_NAME, userNameAddButton))
			    {
			        if (form.ShowDialog(this) != DialogResult.OK)
			        {
			            return;
			        }
			        userName = form.valueTextBox.Text;
			    }

                // An existing user name is rejected with a warning before any change is made to
                // the configuration.
                if (m_projectRepository.ConfigurationManager.GetUser(userName) != null)
                {
                    CommonUtils.ShowWarningMessage(this, Common.Properties.Resources.ERROR_LOGIN_DIALOG_EXIST);
                    return;
                }
                if (!m_projectRepository.ConfigurationManager.AddUser(userName))
                {
                    CommonUtils.ShowErrorMessage(this, Common.Properties.Resources.ERROR_LOGIN_DIALOG_CREATE_USER);
                    return;
                }
                // The new name is added to the combo box before UserName is set, so the combo
                // binding can select it.
                userNameComboBox.Items.Add(userName);
                LogonSessionSettings.UserName = userName;
                try
                {
                    // Recording the name lets Cancel undo the creation.
                    m_newUserNames.Add(userName);
                }
                catch (Exception ex)
                {
                    throw new FogProjectManagementException(Common.Properties.Resources.ERROR_LOGIN_DIALOG_ADD, ex);
                }                
			}
			catch (Exception ex)
			{
                CommonUtils.ShowErrorMessage(this, ex.ToString());
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
                // The adapter is saved as a manual logon. If Save throws, the error is shown and
                // the code that closes the form is skipped.
                LogonSessionSettings.IsAutomatedLogon = false;
                LogonSessionSettings.Save();
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
                CommonUtils.ShowErrorMessage(this, ex.ToString());
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
            try
            {
                // Removes every user created during this dialog. Any error is shown, and the
                // dialog then closes as cancelled either way.
                foreach (string userName in m_newUserNames)
                {
                    try
                    {
                        m_projectRepository.ConfigurationManager.RemoveUser(userName);
                    }
                    catch (Exception ex)
                    {
                        if (userName != null)
                        {
                            throw new FogProjectManagementException(Common.Properties.Resources.LOGIN_CANT_REMOVE_USER + " '" + userName + "'", ex);
                        } 
                        throw new FogProjectManagementException(Common.Properties.Resources.LOGON_NO_USERNAME_TO_REMOVE);                         
                    }                	
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowErrorMessage(this, ex.ToString());                
            }
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}
        /// <summary>
        /// During OnLoad this is skipped, because the user is set from GetCurrentUserNameInDialog
        /// instead.
        /// </summary>
        private void userNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{            								
            if (!m_initialization)
            {
                LogonSessionSettings.UserName = userNameComboBox.SelectedItem.ToString();                
            }
		}

		/// <summary>
		/// Any change of the selected user re-enables the options that OnLoad may have disabled.
		/// </summary>
		private void userNameComboBox_TextChanged(object sender, EventArgs e)
		{   
            SetAllControlsEnabledState(true);						
		}

		/// <summary>
		/// Entering a box that shows the placeholder clears it, so the placeholder text is not
		/// edited as if it were a path.
		/// </summary>
		private void PathTextBox_Enter(object sender, EventArgs e)
		{
		    TextBox textBox = sender as TextBox;
            if (textBox != null &&
                textBox.Text == m_noValueText)
            {
                textBox.Clear();
            }
		}

        /// <summary>
        /// Wired only to the server path box in the designer, so each change of its text re-checks
        /// the paths.
        /// </summary>
        private void PathTextBox_TextChanged(object sender, EventArgs e)
		{
            ValidateWorkspacePaths(sender as TextBox);
		}

        /// <summary>
        /// Метод выполняет обработку события нажатия
        /// кнопки btnUseStandardPath (выбор стандартного 
        /// расположения директорий), открывая диалоговое 
        /// окно выбора директорий и подставляя стандартное
        /// расположение директорий для сервера, пользователя, внешних задач.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUseStandardPath_Click(object sender, EventArgs e)
        {
            // Cancelling the folder dialog leaves all three paths unchanged.
            DialogResult dialogResult = folderDialog.ShowDialog(this);
            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            string folder = folderDialog.SelectedPath;
            try
            {
                //create default subfolders, if they are not exist
                //assign folder path with the help of LogonSessionSettings

                string myPcDir = Path.Combine(folder, MY_PC_DEFAULT_FOLDER_NAME);
                string externalDir = Path.Combine(folder, EXTERNAL_DEFAULT_FOLDER_NAME);
                string serverDir = Path.Combine(folder, SERVER_DEFAULT_FOLDER_NAME);

                // The three subfolders are created before the paths are assigned, so the
                // folder-exists check passes for the new paths.
                FileSystemContext.Default.CreateDirectoryIfNecessary(myPcDir);
                FileSystemContext.Default.CreateDirectoryIfNecessary(externalDir);
                FileSystemContext.Default.CreateDirectoryIfNecessary(serverDir);

                LogonSessionSettings.MyPcPath = myPcDir;
                LogonSessionSettings.ExternalPath = externalDir;
                LogonSessionSettings.ServerPath = serverDir;
            }
            catch (UnauthorizedAccessException)
            {
                // A refused folder creation shows the write-permission warning, and no path is
                // changed unless it was assigned before the failure.
                CommonUtils.ShowWarningMessage(this, Common.Properties.Resources.WORKSPACE_FOLDER_MUST_HAVE_WRITE_PERMISSIONS);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowErrorMessage(this, ex.ToString());
            }
        }

		/// <summary>
		/// Method to show tooltips associate with a text box.
		/// </summary>
		/// <param name="textBox">The textBox for which you want to show a tooltip.</param>
		/// <param name="toolTip">The tooltip object associate with the textbox. Currently we only support one tooltip.</param>
		/// <param name="message">The string you want to show as the tooltip</param>
        private static void ShowTooltip(TextBox textBox, ToolTip toolTip, string message, int duration)
		{
            // Any failure while positioning or showing the tooltip is only traced, so validation
            // never fails because of the tooltip.
            try
            {
                // An empty or null message hides the tooltip for this box instead of showing one.
                if (message == null || message.Length == 0)
                {
                    toolTip.Hide(textBox);
                    return;
                }

                // The tooltip is placed near the last character of the text, shifted 10 pixels
                // right and 7 pixels down.
                Point pt = textBox.GetPositionFromCharIndex(textBox.Text.Length - 1);
                pt.Offset(10, 7);

                // A duration of -1 shows the tooltip without a timeout. Any other value is the
                // display time in milliseconds.
                if (duration != -1)
                {
                    toolTip.Show(message, textBox, pt,
                                 duration);
                }
                else
                {
                    toolTip.Show(message, textBox, pt);
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }
		}

        /// <summary>
        /// Runs on every settings change. When the server path is not in use, because the session
        /// is not a workspace session or is single-user, an empty server path loses any red
        /// marking.
        /// </summary>
        private void ResetServerPathColorIfContentIsEmpty()
        {
            if (LogonSessionSettings.IsWorkspaceSession && !LogonSessionSettings.IsSingleUserSession)
            {
                return;
            }
            if (string.IsNullOrEmpty(LogonSessionSettings.ServerPath))
            {
                serverPathTextBox.BackColor = SystemColors.Control;
                serverPathTextBox.ForeColor = SystemColors.WindowText;
            }
        }
	}
}
