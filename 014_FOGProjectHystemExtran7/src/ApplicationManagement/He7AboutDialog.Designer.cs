namespace FOG.Project.HystemExtran7.ApplicationManagement {
    partial class He7AboutDialog {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7AboutDialog));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelCopyrightDisclaimer = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelAllRightsReserved = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.lblLicenseVersion = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.btnShowLicense = new System.Windows.Forms.Button();
            this.btnTestUpdateChecker = new System.Windows.Forms.Button();
            this.btnLookForUpdates = new System.Windows.Forms.Button();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.labelCopyrightDisclaimer, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.labelDescription, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.labelProductName, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.labelAllRightsReserved, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.labelVersion, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.label1, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.pictureBoxLogo, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lblLicenseVersion, 1, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // labelCopyrightDisclaimer
            // 
            this.tableLayoutPanel.SetColumnSpan(this.labelCopyrightDisclaimer, 2);
            resources.ApplyResources(this.labelCopyrightDisclaimer, "labelCopyrightDisclaimer");
            this.labelCopyrightDisclaimer.Name = "labelCopyrightDisclaimer";
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // labelProductName
            // 
            resources.ApplyResources(this.labelProductName, "labelProductName");
            this.labelProductName.Name = "labelProductName";
            // 
            // labelAllRightsReserved
            // 
            resources.ApplyResources(this.labelAllRightsReserved, "labelAllRightsReserved");
            this.tableLayoutPanel.SetColumnSpan(this.labelAllRightsReserved, 2);
            this.labelAllRightsReserved.Name = "labelAllRightsReserved";
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.tableLayoutPanel.SetRowSpan(this.pictureBoxLogo, 2);
            this.pictureBoxLogo.TabStop = false;
            this.pictureBoxLogo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLogo_MouseDoubleClick);
            // 
            // lblLicenseVersion
            // 
            resources.ApplyResources(this.lblLicenseVersion, "lblLicenseVersion");
            this.lblLicenseVersion.Name = "lblLicenseVersion";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Name = "okButton";
            // 
            // btnShowLicense
            // 
            resources.ApplyResources(this.btnShowLicense, "btnShowLicense");
            this.btnShowLicense.Name = "btnShowLicense";
            this.btnShowLicense.Click += new System.EventHandler(this.btnShowLicense_Click);
            // 
            // btnTestUpdateChecker
            // 
            resources.ApplyResources(this.btnTestUpdateChecker, "btnTestUpdateChecker");
            this.btnTestUpdateChecker.Name = "btnTestUpdateChecker";
            this.btnTestUpdateChecker.Click += new System.EventHandler(this.btnTestUpdateChecker_Click);
            // 
            // btnLookForUpdates
            // 
            resources.ApplyResources(this.btnLookForUpdates, "btnLookForUpdates");
            this.btnLookForUpdates.Name = "btnLookForUpdates";
            this.btnLookForUpdates.Click += new System.EventHandler(this.btnLookForUpdates_Click);
            // 
            // He7AboutDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.okButton;
            this.CausesValidation = false;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnLookForUpdates);
            this.Controls.Add(this.btnTestUpdateChecker);
            this.Controls.Add(this.btnShowLicense);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "He7AboutDialog";
            this.Load += new System.EventHandler(this.HystemExtranAboutDialog_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelAllRightsReserved;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelCopyrightDisclaimer;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Button btnShowLicense;
        private System.Windows.Forms.Label lblLicenseVersion;
        private System.Windows.Forms.Button btnTestUpdateChecker;
        private System.Windows.Forms.Button btnLookForUpdates;
    }
}
