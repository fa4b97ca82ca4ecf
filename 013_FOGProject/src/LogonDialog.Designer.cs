namespace FOG.Project {
    partial class LogonDialog {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogonDialog));
            this.userNameLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.userNameComboBox = new System.Windows.Forms.ComboBox();
            this.useWorkspaceCheckBox = new System.Windows.Forms.CheckBox();
            this.hintLabel = new System.Windows.Forms.Label();
            this.openProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.openRecentProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.openWorkspaceRadioButton = new System.Windows.Forms.RadioButton();
            this.openProjectGroupBox = new System.Windows.Forms.GroupBox();
            this.openProjectCheckBox = new System.Windows.Forms.CheckBox();
            this.recentProjectListView = new System.Windows.Forms.ListView();
            this.recentProjectName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.recentProjectPath = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.mxdFilePath = new System.Windows.Forms.TextBox();
            this.folderPathsGroupBox = new System.Windows.Forms.GroupBox();
            this.externalPathSelectButton = new System.Windows.Forms.Button();
            this.externalPathTextBox = new System.Windows.Forms.TextBox();
            this.externalLabel = new System.Windows.Forms.Label();
            this.serverPathSelectButton = new System.Windows.Forms.Button();
            this.serverPathTextBox = new System.Windows.Forms.TextBox();
            this.serverLabel = new System.Windows.Forms.Label();
            this.myPCSelectPathButton = new System.Windows.Forms.Button();
            this.myPCLabel = new System.Windows.Forms.Label();
            this.myPCPathTextBox = new System.Windows.Forms.TextBox();
            this.multiUserRadioButton = new System.Windows.Forms.RadioButton();
            this.singleUserRadioButton = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnUseStandardPath = new System.Windows.Forms.Button();
            this.PathLabel = new System.Windows.Forms.Label();
            this.userNameAddButton = new System.Windows.Forms.Button();
            this.logoPicture = new System.Windows.Forms.PictureBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.openProjectGroupBox.SuspendLayout();
            this.folderPathsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // userNameLabel
            // 
            this.userNameLabel.AccessibleDescription = null;
            this.userNameLabel.AccessibleName = null;
            resources.ApplyResources(this.userNameLabel, "userNameLabel");
            this.userNameLabel.Font = null;
            this.userNameLabel.Name = "userNameLabel";
            this.toolTip1.SetToolTip(this.userNameLabel, resources.GetString("userNameLabel.ToolTip"));
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = null;
            this.cancelButton.AccessibleName = null;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackgroundImage = null;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = null;
            this.cancelButton.Name = "cancelButton";
            this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.AccessibleDescription = null;
            this.okButton.AccessibleName = null;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.BackgroundImage = null;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Font = null;
            this.okButton.Name = "okButton";
            this.toolTip1.SetToolTip(this.okButton, resources.GetString("okButton.ToolTip"));
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // folderDialog
            // 
            resources.ApplyResources(this.folderDialog, "folderDialog");
            // 
            // userNameComboBox
            // 
            this.userNameComboBox.AccessibleDescription = null;
            this.userNameComboBox.AccessibleName = null;
            resources.ApplyResources(this.userNameComboBox, "userNameComboBox");
            this.userNameComboBox.BackgroundImage = null;
            this.userNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.userNameComboBox.Font = null;
            this.userNameComboBox.Name = "userNameComboBox";
            this.toolTip1.SetToolTip(this.userNameComboBox, resources.GetString("userNameComboBox.ToolTip"));
            this.userNameComboBox.SelectedIndexChanged += new System.EventHandler(this.userNameComboBox_SelectedIndexChanged);
            this.userNameComboBox.DropDownClosed += new System.EventHandler(this.userNameComboBox_DropDownClosed);
            this.userNameComboBox.TextChanged += new System.EventHandler(this.userNameComboBox_TextChanged);
            // 
            // useWorkspaceCheckBox
            // 
            this.useWorkspaceCheckBox.AccessibleDescription = null;
            this.useWorkspaceCheckBox.AccessibleName = null;
            resources.ApplyResources(this.useWorkspaceCheckBox, "useWorkspaceCheckBox");
            this.useWorkspaceCheckBox.BackgroundImage = null;
            this.useWorkspaceCheckBox.Checked = true;
            this.useWorkspaceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useWorkspaceCheckBox.Font = null;
            this.useWorkspaceCheckBox.Name = "useWorkspaceCheckBox";
            this.toolTip1.SetToolTip(this.useWorkspaceCheckBox, resources.GetString("useWorkspaceCheckBox.ToolTip"));
            this.useWorkspaceCheckBox.UseVisualStyleBackColor = true;
            this.useWorkspaceCheckBox.Click += new System.EventHandler(this.useWorkspaceCheckBox_Click);
            this.useWorkspaceCheckBox.CheckedChanged += new System.EventHandler(this.useWorkspaceCheckBox_CheckedChanged);
            // 
            // hintLabel
            // 
            this.hintLabel.AccessibleDescription = null;
            this.hintLabel.AccessibleName = null;
            resources.ApplyResources(this.hintLabel, "hintLabel");
            this.hintLabel.Name = "hintLabel";
            this.toolTip1.SetToolTip(this.hintLabel, resources.GetString("hintLabel.ToolTip"));
            // 
            // openProjectRadioButton
            // 
            this.openProjectRadioButton.AccessibleDescription = null;
            this.openProjectRadioButton.AccessibleName = null;
            resources.ApplyResources(this.openProjectRadioButton, "openProjectRadioButton");
            this.openProjectRadioButton.BackgroundImage = null;
            this.openProjectRadioButton.Font = null;
            this.openProjectRadioButton.Name = "openProjectRadioButton";
            this.toolTip1.SetToolTip(this.openProjectRadioButton, resources.GetString("openProjectRadioButton.ToolTip"));
            this.openProjectRadioButton.UseVisualStyleBackColor = true;
            this.openProjectRadioButton.Click += new System.EventHandler(this.openProjectRadioButton_Click);
            this.openProjectRadioButton.CheckedChanged += new System.EventHandler(this.openProjectRadioButton_CheckedChanged);
            // 
            // openRecentProjectRadioButton
            // 
            this.openRecentProjectRadioButton.AccessibleDescription = null;
            this.openRecentProjectRadioButton.AccessibleName = null;
            resources.ApplyResources(this.openRecentProjectRadioButton, "openRecentProjectRadioButton");
            this.openRecentProjectRadioButton.BackgroundImage = null;
            this.openRecentProjectRadioButton.Font = null;
            this.openRecentProjectRadioButton.Name = "openRecentProjectRadioButton";
            this.toolTip1.SetToolTip(this.openRecentProjectRadioButton, resources.GetString("openRecentProjectRadioButton.ToolTip"));
            this.openRecentProjectRadioButton.UseVisualStyleBackColor = true;
            this.openRecentProjectRadioButton.Click += new System.EventHandler(this.openRecentProjectRadioButton_Click);
            this.openRecentProjectRadioButton.CheckedChanged += new System.EventHandler(this.openRecentProjectRadioButton_CheckedChanged);
            // 
            // openWorkspaceRadioButton
            // 
            this.openWorkspaceRadioButton.AccessibleDescription = null;
            this.openWorkspaceRadioButton.AccessibleName = null;
            resources.ApplyResources(this.openWorkspaceRadioButton, "openWorkspaceRadioButton");
            this.openWorkspaceRadioButton.BackgroundImage = null;
            this.openWorkspaceRadioButton.Checked = true;
            this.openWorkspaceRadioButton.Font = null;
            this.openWorkspaceRadioButton.Name = "openWorkspaceRadioButton";
            this.openWorkspaceRadioButton.TabStop = true;
            this.toolTip1.SetToolTip(this.openWorkspaceRadioButton, resources.GetString("openWorkspaceRadioButton.ToolTip"));
            this.openWorkspaceRadioButton.UseVisualStyleBackColor = true;
            this.openWorkspaceRadioButton.Click += new System.EventHandler(this.openWorkspaceRadioButton_Click);
            this.openWorkspaceRadioButton.CheckedChanged += new System.EventHandler(this.openWorkspaceRadioButton_CheckedChanged);
            // 
            // openProjectGroupBox
            // 
            this.openProjectGroupBox.AccessibleDescription = null;
            this.openProjectGroupBox.AccessibleName = null;
            resources.ApplyResources(this.openProjectGroupBox, "openProjectGroupBox");
            this.openProjectGroupBox.BackgroundImage = null;
            this.openProjectGroupBox.Controls.Add(this.openProjectCheckBox);
            this.openProjectGroupBox.Controls.Add(this.recentProjectListView);
            this.openProjectGroupBox.Controls.Add(this.openWorkspaceRadioButton);
            this.openProjectGroupBox.Controls.Add(this.openRecentProjectRadioButton);
            this.openProjectGroupBox.Controls.Add(this.openProjectRadioButton);
            this.openProjectGroupBox.Font = null;
            this.openProjectGroupBox.Name = "openProjectGroupBox";
            this.openProjectGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.openProjectGroupBox, resources.GetString("openProjectGroupBox.ToolTip"));
            // 
            // openProjectCheckBox
            // 
            this.openProjectCheckBox.AccessibleDescription = null;
            this.openProjectCheckBox.AccessibleName = null;
            resources.ApplyResources(this.openProjectCheckBox, "openProjectCheckBox");
            this.openProjectCheckBox.BackgroundImage = null;
            this.openProjectCheckBox.Checked = true;
            this.openProjectCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.openProjectCheckBox.Font = null;
            this.openProjectCheckBox.Name = "openProjectCheckBox";
            this.toolTip1.SetToolTip(this.openProjectCheckBox, resources.GetString("openProjectCheckBox.ToolTip"));
            this.openProjectCheckBox.UseVisualStyleBackColor = true;
            this.openProjectCheckBox.Click += new System.EventHandler(this.openProjectCheckBox_Click);
            this.openProjectCheckBox.CheckedChanged += new System.EventHandler(this.openProjectCheckBox_CheckedChanged);
            // 
            // recentProjectListView
            // 
            this.recentProjectListView.AccessibleDescription = null;
            this.recentProjectListView.AccessibleName = null;
            resources.ApplyResources(this.recentProjectListView, "recentProjectListView");
            this.recentProjectListView.BackgroundImage = null;
            this.recentProjectListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.recentProjectName,
            this.recentProjectPath});
            this.recentProjectListView.Font = null;
            this.recentProjectListView.FullRowSelect = true;
            this.recentProjectListView.GridLines = true;
            this.recentProjectListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.recentProjectListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("recentProjectListView.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("recentProjectListView.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("recentProjectListView.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("recentProjectListView.Items3")))});
            this.recentProjectListView.MultiSelect = false;
            this.recentProjectListView.Name = "recentProjectListView";
            this.recentProjectListView.ShowGroups = false;
            this.recentProjectListView.ShowItemToolTips = true;
            this.toolTip1.SetToolTip(this.recentProjectListView, resources.GetString("recentProjectListView.ToolTip"));
            this.recentProjectListView.UseCompatibleStateImageBehavior = false;
            this.recentProjectListView.View = System.Windows.Forms.View.Details;
            this.recentProjectListView.DoubleClick += new System.EventHandler(this.recentProjectListView_DoubleClick);
            // 
            // recentProjectName
            // 
            resources.ApplyResources(this.recentProjectName, "recentProjectName");
            // 
            // recentProjectPath
            // 
            resources.ApplyResources(this.recentProjectPath, "recentProjectPath");
            // 
            // mxdFilePath
            // 
            this.mxdFilePath.AccessibleDescription = null;
            this.mxdFilePath.AccessibleName = null;
            resources.ApplyResources(this.mxdFilePath, "mxdFilePath");
            this.mxdFilePath.BackgroundImage = null;
            this.mxdFilePath.Font = null;
            this.mxdFilePath.Name = "mxdFilePath";
            this.mxdFilePath.ReadOnly = true;
            this.toolTip1.SetToolTip(this.mxdFilePath, resources.GetString("mxdFilePath.ToolTip"));
            // 
            // folderPathsGroupBox
            // 
            this.folderPathsGroupBox.AccessibleDescription = null;
            this.folderPathsGroupBox.AccessibleName = null;
            resources.ApplyResources(this.folderPathsGroupBox, "folderPathsGroupBox");
            this.folderPathsGroupBox.BackgroundImage = null;
            this.folderPathsGroupBox.Controls.Add(this.externalPathSelectButton);
            this.folderPathsGroupBox.Controls.Add(this.externalPathTextBox);
            this.folderPathsGroupBox.Controls.Add(this.externalLabel);
            this.folderPathsGroupBox.Controls.Add(this.serverPathSelectButton);
            this.folderPathsGroupBox.Controls.Add(this.serverPathTextBox);
            this.folderPathsGroupBox.Controls.Add(this.serverLabel);
            this.folderPathsGroupBox.Controls.Add(this.myPCSelectPathButton);
            this.folderPathsGroupBox.Controls.Add(this.myPCLabel);
            this.folderPathsGroupBox.Controls.Add(this.myPCPathTextBox);
            this.folderPathsGroupBox.Font = null;
            this.folderPathsGroupBox.Name = "folderPathsGroupBox";
            this.folderPathsGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.folderPathsGroupBox, resources.GetString("folderPathsGroupBox.ToolTip"));
            // 
            // externalPathSelectButton
            // 
            this.externalPathSelectButton.AccessibleDescription = null;
            this.externalPathSelectButton.AccessibleName = null;
            resources.ApplyResources(this.externalPathSelectButton, "externalPathSelectButton");
            this.externalPathSelectButton.BackgroundImage = null;
            this.externalPathSelectButton.Font = null;
            this.externalPathSelectButton.Name = "externalPathSelectButton";
            this.toolTip1.SetToolTip(this.externalPathSelectButton, resources.GetString("externalPathSelectButton.ToolTip"));
            this.externalPathSelectButton.UseVisualStyleBackColor = true;
            this.externalPathSelectButton.Click += new System.EventHandler(this.externalPathSelectButton_Click);
            // 
            // externalPathTextBox
            // 
            this.externalPathTextBox.AccessibleDescription = null;
            this.externalPathTextBox.AccessibleName = null;
            resources.ApplyResources(this.externalPathTextBox, "externalPathTextBox");
            this.externalPathTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.externalPathTextBox.BackgroundImage = null;
            this.externalPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.externalPathTextBox.Font = null;
            this.externalPathTextBox.Name = "externalPathTextBox";
            this.externalPathTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.externalPathTextBox, resources.GetString("externalPathTextBox.ToolTip"));
            this.externalPathTextBox.Enter += new System.EventHandler(this.PathTextBox_Enter);
            // 
            // externalLabel
            // 
            this.externalLabel.AccessibleDescription = null;
            this.externalLabel.AccessibleName = null;
            resources.ApplyResources(this.externalLabel, "externalLabel");
            this.externalLabel.Font = null;
            this.externalLabel.Name = "externalLabel";
            this.toolTip1.SetToolTip(this.externalLabel, resources.GetString("externalLabel.ToolTip"));
            // 
            // serverPathSelectButton
            // 
            this.serverPathSelectButton.AccessibleDescription = null;
            this.serverPathSelectButton.AccessibleName = null;
            resources.ApplyResources(this.serverPathSelectButton, "serverPathSelectButton");
            this.serverPathSelectButton.BackgroundImage = null;
            this.serverPathSelectButton.Font = null;
            this.serverPathSelectButton.Name = "serverPathSelectButton";
            this.toolTip1.SetToolTip(this.serverPathSelectButton, resources.GetString("serverPathSelectButton.ToolTip"));
            this.serverPathSelectButton.UseVisualStyleBackColor = true;
            this.serverPathSelectButton.Click += new System.EventHandler(this.serverPathSelectButton_Click);
            // 
            // serverPathTextBox
            // 
            this.serverPathTextBox.AccessibleDescription = null;
            this.serverPathTextBox.AccessibleName = null;
            resources.ApplyResources(this.serverPathTextBox, "serverPathTextBox");
            this.serverPathTextBox.BackgroundImage = null;
            this.serverPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.serverPathTextBox.Font = null;
            this.serverPathTextBox.Name = "serverPathTextBox";
            this.serverPathTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.serverPathTextBox, resources.GetString("serverPathTextBox.ToolTip"));
            this.serverPathTextBox.TextChanged += new System.EventHandler(this.PathTextBox_TextChanged);
            this.serverPathTextBox.Enter += new System.EventHandler(this.PathTextBox_Enter);
            this.serverPathTextBox.EnabledChanged += new System.EventHandler(this.serverPathTextBox_EnabledChanged);
            // 
            // serverLabel
            // 
            this.serverLabel.AccessibleDescription = null;
            this.serverLabel.AccessibleName = null;
            resources.ApplyResources(this.serverLabel, "serverLabel");
            this.serverLabel.Font = null;
            this.serverLabel.Name = "serverLabel";
            this.toolTip1.SetToolTip(this.serverLabel, resources.GetString("serverLabel.ToolTip"));
            // 
            // myPCSelectPathButton
            // 
            this.myPCSelectPathButton.AccessibleDescription = null;
            this.myPCSelectPathButton.AccessibleName = null;
            resources.ApplyResources(this.myPCSelectPathButton, "myPCSelectPathButton");
            this.myPCSelectPathButton.BackgroundImage = null;
            this.myPCSelectPathButton.Font = null;
            this.myPCSelectPathButton.Name = "myPCSelectPathButton";
            this.toolTip1.SetToolTip(this.myPCSelectPathButton, resources.GetString("myPCSelectPathButton.ToolTip"));
            this.myPCSelectPathButton.UseVisualStyleBackColor = true;
            this.myPCSelectPathButton.Click += new System.EventHandler(this.myPCSelectPathButton_Click);
            // 
            // myPCLabel
            // 
            this.myPCLabel.AccessibleDescription = null;
            this.myPCLabel.AccessibleName = null;
            resources.ApplyResources(this.myPCLabel, "myPCLabel");
            this.myPCLabel.Font = null;
            this.myPCLabel.Name = "myPCLabel";
            this.toolTip1.SetToolTip(this.myPCLabel, resources.GetString("myPCLabel.ToolTip"));
            // 
            // myPCPathTextBox
            // 
            this.myPCPathTextBox.AccessibleDescription = null;
            this.myPCPathTextBox.AccessibleName = null;
            resources.ApplyResources(this.myPCPathTextBox, "myPCPathTextBox");
            this.myPCPathTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.myPCPathTextBox.BackgroundImage = null;
            this.myPCPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myPCPathTextBox.Font = null;
            this.myPCPathTextBox.Name = "myPCPathTextBox";
            this.myPCPathTextBox.ReadOnly = true;
            this.toolTip1.SetToolTip(this.myPCPathTextBox, resources.GetString("myPCPathTextBox.ToolTip"));
            this.myPCPathTextBox.Enter += new System.EventHandler(this.PathTextBox_Enter);
            // 
            // multiUserRadioButton
            // 
            this.multiUserRadioButton.AccessibleDescription = null;
            this.multiUserRadioButton.AccessibleName = null;
            resources.ApplyResources(this.multiUserRadioButton, "multiUserRadioButton");
            this.multiUserRadioButton.BackgroundImage = null;
            this.multiUserRadioButton.Checked = true;
            this.multiUserRadioButton.Font = null;
            this.multiUserRadioButton.Name = "multiUserRadioButton";
            this.multiUserRadioButton.TabStop = true;
            this.toolTip1.SetToolTip(this.multiUserRadioButton, resources.GetString("multiUserRadioButton.ToolTip"));
            this.multiUserRadioButton.UseVisualStyleBackColor = true;
            this.multiUserRadioButton.Click += new System.EventHandler(this.multiUserRadioButton_Click);
            this.multiUserRadioButton.CheckedChanged += new System.EventHandler(this.multiUserRadioButton_CheckedChanged);
            // 
            // singleUserRadioButton
            // 
            this.singleUserRadioButton.AccessibleDescription = null;
            this.singleUserRadioButton.AccessibleName = null;
            resources.ApplyResources(this.singleUserRadioButton, "singleUserRadioButton");
            this.singleUserRadioButton.BackgroundImage = null;
            this.singleUserRadioButton.Font = null;
            this.singleUserRadioButton.Name = "singleUserRadioButton";
            this.singleUserRadioButton.TabStop = true;
            this.toolTip1.SetToolTip(this.singleUserRadioButton, resources.GetString("singleUserRadioButton.ToolTip"));
            this.singleUserRadioButton.UseVisualStyleBackColor = true;
            this.singleUserRadioButton.Click += new System.EventHandler(this.singleUserRadioButton_Click);
            this.singleUserRadioButton.CheckedChanged += new System.EventHandler(this.singleUserRadioButton_CheckedChanged);
            // 
            // btnUseStandardPath
            // 
            this.btnUseStandardPath.AccessibleDescription = null;
            this.btnUseStandardPath.AccessibleName = null;
            resources.ApplyResources(this.btnUseStandardPath, "btnUseStandardPath");
            this.btnUseStandardPath.BackgroundImage = null;
            this.btnUseStandardPath.Font = null;
            this.btnUseStandardPath.Name = "btnUseStandardPath";
            this.toolTip1.SetToolTip(this.btnUseStandardPath, resources.GetString("btnUseStandardPath.ToolTip"));
            this.btnUseStandardPath.UseVisualStyleBackColor = true;
            this.btnUseStandardPath.Click += new System.EventHandler(this.btnUseStandardPath_Click);
            // 
            // PathLabel
            // 
            this.PathLabel.AccessibleDescription = null;
            this.PathLabel.AccessibleName = null;
            resources.ApplyResources(this.PathLabel, "PathLabel");
            this.PathLabel.Font = null;
            this.PathLabel.Name = "PathLabel";
            this.toolTip1.SetToolTip(this.PathLabel, resources.GetString("PathLabel.ToolTip"));
            // 
            // userNameAddButton
            // 
            this.userNameAddButton.AccessibleDescription = null;
            this.userNameAddButton.AccessibleName = null;
            resources.ApplyResources(this.userNameAddButton, "userNameAddButton");
            this.userNameAddButton.BackgroundImage = null;
            this.userNameAddButton.Font = null;
            this.userNameAddButton.Name = "userNameAddButton";
            this.toolTip1.SetToolTip(this.userNameAddButton, resources.GetString("userNameAddButton.ToolTip"));
            this.userNameAddButton.UseCompatibleTextRendering = true;
            this.userNameAddButton.UseVisualStyleBackColor = true;
            this.userNameAddButton.Click += new System.EventHandler(this.userNameAddButton_Click);
            // 
            // logoPicture
            // 
            this.logoPicture.AccessibleDescription = null;
            this.logoPicture.AccessibleName = null;
            resources.ApplyResources(this.logoPicture, "logoPicture");
            this.logoPicture.BackgroundImage = null;
            this.logoPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.logoPicture.ErrorImage = global::FOG.Project.Properties.Resources.FOG_LOGO;
            this.logoPicture.Font = null;
            this.logoPicture.Image = global::FOG.Project.Properties.Resources.FOG_LOGO;
            this.logoPicture.ImageLocation = null;
            this.logoPicture.InitialImage = global::FOG.Project.Properties.Resources.FOG_LOGO;
            this.logoPicture.Name = "logoPicture";
            this.logoPicture.TabStop = false;
            this.toolTip1.SetToolTip(this.logoPicture, resources.GetString("logoPicture.ToolTip"));
            // 
            // btnHelp
            // 
            this.btnHelp.AccessibleDescription = null;
            this.btnHelp.AccessibleName = null;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackgroundImage = null;
            this.btnHelp.Font = null;
            this.btnHelp.Name = "btnHelp";
            this.toolTip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // LogonDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnUseStandardPath);
            this.Controls.Add(this.logoPicture);
            this.Controls.Add(this.userNameAddButton);
            this.Controls.Add(this.PathLabel);
            this.Controls.Add(this.mxdFilePath);
            this.Controls.Add(this.folderPathsGroupBox);
            this.Controls.Add(this.multiUserRadioButton);
            this.Controls.Add(this.openProjectGroupBox);
            this.Controls.Add(this.singleUserRadioButton);
            this.Controls.Add(this.hintLabel);
            this.Controls.Add(this.useWorkspaceCheckBox);
            this.Controls.Add(this.userNameComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.userNameLabel);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = null;
            this.Icon = null;
            this.Name = "LogonDialog";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.openProjectGroupBox.ResumeLayout(false);
            this.openProjectGroupBox.PerformLayout();
            this.folderPathsGroupBox.ResumeLayout(false);
            this.folderPathsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
        private System.Windows.Forms.ComboBox userNameComboBox;
        private System.Windows.Forms.CheckBox useWorkspaceCheckBox;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.RadioButton openProjectRadioButton;
        private System.Windows.Forms.RadioButton openRecentProjectRadioButton;
        private System.Windows.Forms.RadioButton openWorkspaceRadioButton;
        private System.Windows.Forms.GroupBox openProjectGroupBox;
        private System.Windows.Forms.ListView recentProjectListView;
        private System.Windows.Forms.ColumnHeader recentProjectName;
        private System.Windows.Forms.ColumnHeader recentProjectPath;
        private System.Windows.Forms.GroupBox folderPathsGroupBox;
        private System.Windows.Forms.Button externalPathSelectButton;
        private System.Windows.Forms.TextBox externalPathTextBox;
        private System.Windows.Forms.Label externalLabel;
        private System.Windows.Forms.Button serverPathSelectButton;
        private System.Windows.Forms.TextBox serverPathTextBox;
        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.Button myPCSelectPathButton;
        private System.Windows.Forms.Label myPCLabel;
        private System.Windows.Forms.TextBox myPCPathTextBox;
        private System.Windows.Forms.RadioButton multiUserRadioButton;
        private System.Windows.Forms.RadioButton singleUserRadioButton;
        private System.Windows.Forms.CheckBox openProjectCheckBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox mxdFilePath;
        private System.Windows.Forms.Label PathLabel;
        private System.Windows.Forms.Button userNameAddButton;
        private System.Windows.Forms.PictureBox logoPicture;
        private System.Windows.Forms.Button btnUseStandardPath;
        private System.Windows.Forms.Button btnHelp;
    }
}
