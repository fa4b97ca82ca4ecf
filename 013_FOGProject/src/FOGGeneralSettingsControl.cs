/*
 * Shows the user's logon settings read-only. The constructor keeps the settings object, disables
 * the workspace and user-mode inputs, and hides the folder and workspace groups. OnLoad then
 * copies the name, the flags and the three paths into the controls. Nothing copies control values
 * back into the settings.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace FOG.Project
{
    internal class FOGGeneralSettingsControl : UserControl
    {
        private readonly FogLogonSettings.UserSettingsData m_userSetting;

        public FOGGeneralSettingsControl(FogLogonSettings.UserSettingsData userSetting)
        {
            InitializeComponent();

            // Only the reference is stored and read in OnLoad, so any change made to the settings
            // before the control loads is what gets shown.
            m_userSetting = userSetting;

            // With both radio buttons disabled, the mode cannot be switched here, and only the
            // checked state taken from the settings is visible.
            rbtMultiUser.Enabled = false;
            rbtSingleUser.Enabled = false;

            chbWorkspace.Enabled = false;

            grbFolders.Hide();

            grbWorkspace.Hide();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            txtUserName.Text = m_userSetting.Name;
            chbWorkspace.Checked = m_userSetting.IsWorkspace;
            // Both radio buttons sit in grbWorkspace, so if both flags are true, checking the
            // multi-user button unchecks single-user and multi-user is shown. If both flags are
            // false, neither button is checked.
            rbtSingleUser.Checked = m_userSetting.IsSingleUserMode;
            rbtMultiUser.Checked = m_userSetting.IsMultiUserMode;

            txtMyPCPath.Text = m_userSetting.MyPcPath;
            txtExternalPath.Text = m_userSetting.ExternalPath;
            txtServerPath.Text = m_userSetting.ServerPath;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Designer code")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOGGeneralSettingsControl));
            this.chbWorkspace = new System.Windows.Forms.CheckBox();
            this.grbFolders = new System.Windows.Forms.GroupBox();
            this.lblMyPC = new System.Windows.Forms.Label();
            this.txtMyPCPath = new System.Windows.Forms.TextBox();
            this.lblExternal = new System.Windows.Forms.Label();
            this.txtExternalPath = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServerPath = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblWorkspace = new System.Windows.Forms.Label();
            this.rbtSingleUser = new System.Windows.Forms.RadioButton();
            this.rbtMultiUser = new System.Windows.Forms.RadioButton();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.grbWorkspace = new System.Windows.Forms.GroupBox();
            this.grbFolders.SuspendLayout();
            this.grbWorkspace.SuspendLayout();
            this.SuspendLayout();
            // 
            // chbWorkspace
            // 
            resources.ApplyResources(this.chbWorkspace, "chbWorkspace");
            this.chbWorkspace.Name = "chbWorkspace";
            this.chbWorkspace.UseVisualStyleBackColor = true;
            // 
            // grbFolders
            // 
            resources.ApplyResources(this.grbFolders, "grbFolders");
            this.grbFolders.Controls.Add(this.lblMyPC);
            this.grbFolders.Controls.Add(this.txtMyPCPath);
            this.grbFolders.Controls.Add(this.lblExternal);
            this.grbFolders.Controls.Add(this.txtExternalPath);
            this.grbFolders.Controls.Add(this.lblServer);
            this.grbFolders.Controls.Add(this.txtServerPath);
            this.grbFolders.Name = "grbFolders";
            this.grbFolders.TabStop = false;
            // 
            // lblMyPC
            // 
            resources.ApplyResources(this.lblMyPC, "lblMyPC");
            this.lblMyPC.Name = "lblMyPC";
            // 
            // txtMyPCPath
            // 
            resources.ApplyResources(this.txtMyPCPath, "txtMyPCPath");
            this.txtMyPCPath.Name = "txtMyPCPath";
            this.txtMyPCPath.ReadOnly = true;
            // 
            // lblExternal
            // 
            resources.ApplyResources(this.lblExternal, "lblExternal");
            this.lblExternal.Name = "lblExternal";
            // 
            // txtExternalPath
            // 
            resources.ApplyResources(this.txtExternalPath, "txtExternalPath");
            this.txtExternalPath.Name = "txtExternalPath";
            this.txtExternalPath.ReadOnly = true;
            // 
            // lblServer
            // 
            resources.ApplyResources(this.lblServer, "lblServer");
            this.lblServer.Name = "lblServer";
            // 
            // txtServerPath
            // 
            resources.ApplyResources(this.txtServerPath, "txtServerPath");
            this.txtServerPath.Name = "txtServerPath";
            this.txtServerPath.ReadOnly = true;
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // 
            // lblWorkspace
            // 
            resources.ApplyResources(this.lblWorkspace, "lblWorkspace");
            this.lblWorkspace.Name = "lblWorkspace";
            // 
            // rbtSingleUser
            // 
            resources.ApplyResources(this.rbtSingleUser, "rbtSingleUser");
            this.rbtSingleUser.Name = "rbtSingleUser";
            this.rbtSingleUser.TabStop = true;
            this.rbtSingleUser.UseVisualStyleBackColor = true;
            // 
            // rbtMultiUser
            // 
            resources.ApplyResources(this.rbtMultiUser, "rbtMultiUser");
            this.rbtMultiUser.Name = "rbtMultiUser";
            this.rbtMultiUser.TabStop = true;
            this.rbtMultiUser.UseVisualStyleBackColor = true;
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // grbWorkspace
            // 
            resources.ApplyResources(this.grbWorkspace, "grbWorkspace");
            this.grbWorkspace.Controls.Add(this.rbtSingleUser);
            this.grbWorkspace.Controls.Add(this.rbtMultiUser);
            this.grbWorkspace.Controls.Add(this.chbWorkspace);
            this.grbWorkspace.Controls.Add(this.lblWorkspace);
            this.grbWorkspace.Name = "grbWorkspace";
            this.grbWorkspace.TabStop = false;
            // 
            // FOGGeneralSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.grbWorkspace);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.grbFolders);
            this.Name = "FOGGeneralSettingsControl";
            this.grbFolders.ResumeLayout(false);
            this.grbFolders.PerformLayout();
            this.grbWorkspace.ResumeLayout(false);
            this.grbWorkspace.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components;
        private CheckBox chbWorkspace;
        private GroupBox grbFolders;
        private Label lblServer;
        private Label lblExternal;
        private Label lblMyPC;
        private Label lblUsername;
        private Label lblWorkspace;
        private RadioButton rbtSingleUser;
        private RadioButton rbtMultiUser;
        private TextBox txtUserName;
        private TextBox txtServerPath;
        private TextBox txtExternalPath;
        private TextBox txtMyPCPath;
        private FolderBrowserDialog folderBrowserDialog;
        private GroupBox grbWorkspace;
    }
}
