namespace FOG.Project.ProjectManagement.Dialogs
{
    partial class GalrovelLogonDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
        private System.Windows.Forms.ComboBox userNameComboBox;
        private System.Windows.Forms.CheckBox useWorkspaceCheckBox;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.RadioButton openLastProjectRadioButton;
        private System.Windows.Forms.RadioButton openRecentProjectFromListRadioButton;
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
        private System.Windows.Forms.Panel pnlServerPath;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalrovelLogonDialog));
            this.userNameLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.userNameComboBox = new System.Windows.Forms.ComboBox();
            this.useWorkspaceCheckBox = new System.Windows.Forms.CheckBox();
            this.hintLabel = new System.Windows.Forms.Label();
            this.openLastProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.openRecentProjectFromListRadioButton = new System.Windows.Forms.RadioButton();
            this.openWorkspaceRadioButton = new System.Windows.Forms.RadioButton();
            this.openProjectGroupBox = new System.Windows.Forms.GroupBox();
            this.openProjectCheckBox = new System.Windows.Forms.CheckBox();
            this.recentProjectListView = new System.Windows.Forms.ListView();
            this.recentProjectName = new System.Windows.Forms.ColumnHeader();
            this.recentProjectPath = new System.Windows.Forms.ColumnHeader();
            this.mxdFilePath = new System.Windows.Forms.TextBox();
            this.folderPathsGroupBox = new System.Windows.Forms.GroupBox();
            this.pnlServerPath = new System.Windows.Forms.Panel();
            this.serverPathSelectButton = new System.Windows.Forms.Button();
            this.serverPathTextBox = new System.Windows.Forms.TextBox();
            this.serverLabel = new System.Windows.Forms.Label();
            this.externalPathSelectButton = new System.Windows.Forms.Button();
            this.externalPathTextBox = new System.Windows.Forms.TextBox();
            this.externalLabel = new System.Windows.Forms.Label();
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
            this.pnlServerPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // userNameLabel
            // 
            resources.ApplyResources(this.userNameLabel, "userNameLabel");
            this.userNameLabel.Name = "userNameLabel";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // userNameComboBox
            // 
            resources.ApplyResources(this.userNameComboBox, "userNameComboBox");
            this.userNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.userNameComboBox.Name = "userNameComboBox";
            this.userNameComboBox.SelectedIndexChanged += new System.EventHandler(this.userNameComboBox_SelectedIndexChanged);
            this.userNameComboBox.TextChanged += new System.EventHandler(this.userNameComboBox_TextChanged);
            // 
            // useWorkspaceCheckBox
            // 
            resources.ApplyResources(this.useWorkspaceCheckBox, "useWorkspaceCheckBox");
            this.useWorkspaceCheckBox.Checked = true;
            this.useWorkspaceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useWorkspaceCheckBox.Name = "useWorkspaceCheckBox";
            this.useWorkspaceCheckBox.UseVisualStyleBackColor = true;
            this.useWorkspaceCheckBox.CheckedChanged += new System.EventHandler(this.useWorkspaceCheckBox_CheckedChanged);
            // 
            // hintLabel
            // 
            resources.ApplyResources(this.hintLabel, "hintLabel");
            this.hintLabel.Name = "hintLabel";
            // 
            // openLastProjectRadioButton
            // 
            resources.ApplyResources(this.openLastProjectRadioButton, "openLastProjectRadioButton");
            this.openLastProjectRadioButton.Name = "openLastProjectRadioButton";
            this.openLastProjectRadioButton.UseVisualStyleBackColor = true;
            // 
            // openRecentProjectFromListRadioButton
            // 
            resources.ApplyResources(this.openRecentProjectFromListRadioButton, "openRecentProjectFromListRadioButton");
            this.openRecentProjectFromListRadioButton.Name = "openRecentProjectFromListRadioButton";
            this.openRecentProjectFromListRadioButton.UseVisualStyleBackColor = true;
            // 
            // openWorkspaceRadioButton
            // 
            resources.ApplyResources(this.openWorkspaceRadioButton, "openWorkspaceRadioButton");
            this.openWorkspaceRadioButton.Checked = true;
            this.openWorkspaceRadioButton.Name = "openWorkspaceRadioButton";
            this.openWorkspaceRadioButton.TabStop = true;
            this.openWorkspaceRadioButton.UseVisualStyleBackColor = true;
            // 
            // openProjectGroupBox
            // 
            resources.ApplyResources(this.openProjectGroupBox, "openProjectGroupBox");
            this.openProjectGroupBox.Controls.Add(this.openRecentProjectFromListRadioButton);
            this.openProjectGroupBox.Controls.Add(this.openProjectCheckBox);
            this.openProjectGroupBox.Controls.Add(this.recentProjectListView);
            this.openProjectGroupBox.Controls.Add(this.openWorkspaceRadioButton);
            this.openProjectGroupBox.Controls.Add(this.openLastProjectRadioButton);
            this.openProjectGroupBox.Name = "openProjectGroupBox";
            this.openProjectGroupBox.TabStop = false;
            // 
            // openProjectCheckBox
            // 
            resources.ApplyResources(this.openProjectCheckBox, "openProjectCheckBox");
            this.openProjectCheckBox.Checked = true;
            this.openProjectCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.openProjectCheckBox.Name = "openProjectCheckBox";
            this.openProjectCheckBox.UseVisualStyleBackColor = true;
            this.openProjectCheckBox.CheckedChanged += new System.EventHandler(this.openProjectCheckBox_CheckedChanged);
            // 
            // recentProjectListView
            // 
            resources.ApplyResources(this.recentProjectListView, "recentProjectListView");
            this.recentProjectListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.recentProjectName,
            this.recentProjectPath});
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
            resources.ApplyResources(this.mxdFilePath, "mxdFilePath");
            this.mxdFilePath.Name = "mxdFilePath";
            this.mxdFilePath.ReadOnly = true;
            // 
            // folderPathsGroupBox
            // 
            resources.ApplyResources(this.folderPathsGroupBox, "folderPathsGroupBox");
            this.folderPathsGroupBox.Controls.Add(this.pnlServerPath);
            this.folderPathsGroupBox.Controls.Add(this.externalPathSelectButton);
            this.folderPathsGroupBox.Controls.Add(this.externalPathTextBox);
            this.folderPathsGroupBox.Controls.Add(this.externalLabel);
            this.folderPathsGroupBox.Controls.Add(this.myPCSelectPathButton);
            this.folderPathsGroupBox.Controls.Add(this.myPCLabel);
            this.folderPathsGroupBox.Controls.Add(this.myPCPathTextBox);
            this.folderPathsGroupBox.Name = "folderPathsGroupBox";
            this.folderPathsGroupBox.TabStop = false;
            // 
            // pnlServerPath
            // 
            resources.ApplyResources(this.pnlServerPath, "pnlServerPath");
            this.pnlServerPath.Controls.Add(this.serverPathSelectButton);
            this.pnlServerPath.Controls.Add(this.serverPathTextBox);
            this.pnlServerPath.Controls.Add(this.serverLabel);
            this.pnlServerPath.Name = "pnlServerPath";
            // 
            // serverPathSelectButton
            // 
            resources.ApplyResources(this.serverPathSelectButton, "serverPathSelectButton");
            this.serverPathSelectButton.Name = "serverPathSelectButton";
            this.serverPathSelectButton.UseVisualStyleBackColor = true;
            this.serverPathSelectButton.Click += new System.EventHandler(this.serverPathSelectButton_Click);
            // 
            // serverPathTextBox
            // 
            resources.ApplyResources(this.serverPathTextBox, "serverPathTextBox");
            this.serverPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.serverPathTextBox.Name = "serverPathTextBox";
            this.serverPathTextBox.ReadOnly = true;
            this.serverPathTextBox.TextChanged += new System.EventHandler(this.PathTextBox_TextChanged);
            this.serverPathTextBox.Enter += new System.EventHandler(this.PathTextBox_Enter);
            // 
            // serverLabel
            // 
            resources.ApplyResources(this.serverLabel, "serverLabel");
            this.serverLabel.Name = "serverLabel";
            // 
            // externalPathSelectButton
            // 
            resources.ApplyResources(this.externalPathSelectButton, "externalPathSelectButton");
            this.externalPathSelectButton.Name = "externalPathSelectButton";
            this.externalPathSelectButton.UseVisualStyleBackColor = true;
            this.externalPathSelectButton.Click += new System.EventHandler(this.externalPathSelectButton_Click);
            // 
            // externalPathTextBox
            // 
            resources.ApplyResources(this.externalPathTextBox, "externalPathTextBox");
            this.externalPathTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.externalPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.externalPathTextBox.Name = "externalPathTextBox";
            this.externalPathTextBox.ReadOnly = true;
            this.externalPathTextBox.Enter += new System.EventHandler(this.PathTextBox_Enter);
            // 
            // externalLabel
            // 
            resources.ApplyResources(this.externalLabel, "externalLabel");
            this.externalLabel.Name = "externalLabel";
            // 
            // myPCSelectPathButton
            // 
            resources.ApplyResources(this.myPCSelectPathButton, "myPCSelectPathButton");
            this.myPCSelectPathButton.Name = "myPCSelectPathButton";
            this.myPCSelectPathButton.UseVisualStyleBackColor = true;
            this.myPCSelectPathButton.Click += new System.EventHandler(this.myPCSelectPathButton_Click);
            // 
            // myPCLabel
            // 
            resources.ApplyResources(this.myPCLabel, "myPCLabel");
            this.myPCLabel.Name = "myPCLabel";
            // 
            // myPCPathTextBox
            // 
            resources.ApplyResources(this.myPCPathTextBox, "myPCPathTextBox");
            this.myPCPathTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.myPCPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myPCPathTextBox.Name = "myPCPathTextBox";
            this.myPCPathTextBox.ReadOnly = true;
            this.myPCPathTextBox.Enter += new System.EventHandler(this.PathTextBox_Enter);
            // 
            // multiUserRadioButton
            // 
            this.multiUserRadioButton.Checked = true;
            resources.ApplyResources(this.multiUserRadioButton, "multiUserRadioButton");
            this.multiUserRadioButton.Name = "multiUserRadioButton";
            this.multiUserRadioButton.TabStop = true;
            this.multiUserRadioButton.UseVisualStyleBackColor = true;
            // 
            // singleUserRadioButton
            // 
            resources.ApplyResources(this.singleUserRadioButton, "singleUserRadioButton");
            this.singleUserRadioButton.Name = "singleUserRadioButton";
            this.singleUserRadioButton.TabStop = true;
            this.singleUserRadioButton.UseVisualStyleBackColor = true;
            this.singleUserRadioButton.CheckedChanged += new System.EventHandler(this.singleUserRadioButton_CheckedChanged);
            // 
            // btnUseStandardPath
            // 
            resources.ApplyResources(this.btnUseStandardPath, "btnUseStandardPath");
            this.btnUseStandardPath.Name = "btnUseStandardPath";
            this.toolTip1.SetToolTip(this.btnUseStandardPath, resources.GetString("btnUseStandardPath.ToolTip"));
            this.btnUseStandardPath.UseVisualStyleBackColor = true;
            this.btnUseStandardPath.Click += new System.EventHandler(this.btnUseStandardPath_Click);
            // 
            // PathLabel
            // 
            resources.ApplyResources(this.PathLabel, "PathLabel");
            this.PathLabel.Name = "PathLabel";
            // 
            // userNameAddButton
            // 
            resources.ApplyResources(this.userNameAddButton, "userNameAddButton");
            this.userNameAddButton.Name = "userNameAddButton";
            this.userNameAddButton.UseCompatibleTextRendering = true;
            this.userNameAddButton.UseVisualStyleBackColor = true;
            this.userNameAddButton.Click += new System.EventHandler(this.userNameAddButton_Click);
            // 
            // logoPicture
            // 
            resources.ApplyResources(this.logoPicture, "logoPicture");
            this.logoPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.logoPicture.ErrorImage = global::FOG.Project.Properties.Resources.FOG_LOGO;
            this.logoPicture.Image = global::FOG.Project.Properties.Resources.FOG_LOGO;
            this.logoPicture.InitialImage = global::FOG.Project.Properties.Resources.FOG_LOGO;
            this.logoPicture.Name = "logoPicture";
            this.logoPicture.TabStop = false;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // GalrovelLogonDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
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
            this.Name = "GalrovelLogonDialog";
            this.openProjectGroupBox.ResumeLayout(false);
            this.openProjectGroupBox.PerformLayout();
            this.folderPathsGroupBox.ResumeLayout(false);
            this.folderPathsGroupBox.PerformLayout();
            this.pnlServerPath.ResumeLayout(false);
            this.pnlServerPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
