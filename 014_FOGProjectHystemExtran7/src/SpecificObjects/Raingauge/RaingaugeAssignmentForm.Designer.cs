namespace FOG.Project.HystemExtran7.SpecificObjects.Raingauge
{
    partial class RaingaugeAssignmentForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Gyldige ressourcer rydde op, administrerede og umiddelbare
        /// </summary>
        /// <param name="disposing">sand hvis administrerede ressourcer skal udsættes, ellers falsk.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kode genereret af Windows Form-Designer

        /// <summary>
        /// Designerstøtte - ændr ikke indholdet i denne metode med tekstredigeringsprogrammet.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RaingaugeAssignmentForm));
            btnOk = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnHelp = new System.Windows.Forms.Button();
            chbSelectedOnly = new System.Windows.Forms.CheckBox();
            chbOverwriteExistingAssignments = new System.Windows.Forms.CheckBox();
            grbOptions = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label lblDescription = new System.Windows.Forms.Label();
            grbOptions.SuspendLayout();
            SuspendLayout();
            // 
            // lblDescription
            // 
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.CausesValidation = false;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.CausesValidation = false;
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new System.EventHandler(btnHelp_Click);
            // 
            // chbSelectedOnly
            // 
            resources.ApplyResources(chbSelectedOnly, "chbSelectedOnly");
            chbSelectedOnly.Name = "chbSelectedOnly";
            chbSelectedOnly.UseVisualStyleBackColor = true;
            // 
            // chbOverwriteExistingAssignments
            // 
            resources.ApplyResources(chbOverwriteExistingAssignments, "chbOverwriteExistingAssignments");
            chbOverwriteExistingAssignments.Name = "chbOverwriteExistingAssignments";
            chbOverwriteExistingAssignments.UseVisualStyleBackColor = true;
            // 
            // grbOptions
            // 
            resources.ApplyResources(grbOptions, "grbOptions");
            grbOptions.Controls.Add(chbSelectedOnly);
            grbOptions.Controls.Add(chbOverwriteExistingAssignments);
            grbOptions.Name = "grbOptions";
            grbOptions.TabStop = false;
            // 
            // RaingaugeAssignmentForm
            // 
            AcceptButton = btnOk;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(this, "$this");
            CancelButton = btnCancel;
            Controls.Add(grbOptions);
            Controls.Add(lblDescription);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(btnHelp);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "RaingaugeAssignmentForm";
            grbOptions.ResumeLayout(false);
            grbOptions.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.CheckBox chbSelectedOnly;
        private System.Windows.Forms.CheckBox chbOverwriteExistingAssignments;
        private System.Windows.Forms.GroupBox grbOptions;
    }
}
