namespace FOG.Project
{
	/// <summary>
	///  A dialog window where user can specify a FOG workspace name for a project.
	/// </summary>
	partial class RenameProjectDialog
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Performs execution of the necessary actions need to be done on dialog's disposing.
        /// </summary>
        /// <param name="disposing">
		///     
		///          Indicates whether the <c> Dispose </c> method has been called explicitly,
		///     which happens when the containing component
		///     is explicitly disposed by your code.
		///          Otherwise, implicit calling may occur when
		///     the container is disposed by the .NET garbage collector.
		///          </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameProjectDialog));
            this.cityComboBox = new System.Windows.Forms.ComboBox();
            this.cityLabel = new System.Windows.Forms.Label();
            this.projectGroupBox = new System.Windows.Forms.GroupBox();
            this.projectFullpathLabel = new System.Windows.Forms.Label();
            this.modelFullPathEditBox = new System.Windows.Forms.TextBox();
            this.modelCatalogueComboBox = new System.Windows.Forms.ComboBox();
            this.modelNameLabel = new System.Windows.Forms.Label();
            this.modelCatalogueLabel = new System.Windows.Forms.Label();
            this.modelNameEditBox = new System.Windows.Forms.TextBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.projectGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // cityComboBox
            // 
            this.cityComboBox.AccessibleDescription = null;
            this.cityComboBox.AccessibleName = null;
            resources.ApplyResources(this.cityComboBox, "cityComboBox");
            this.cityComboBox.BackgroundImage = null;
            this.cityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cityComboBox.Font = null;
            this.cityComboBox.FormattingEnabled = true;
            this.cityComboBox.Name = "cityComboBox";
            this.toolTip.SetToolTip(this.cityComboBox, resources.GetString("cityComboBox.ToolTip"));
            this.cityComboBox.SelectedIndexChanged += new System.EventHandler(this.cityComboBox_SelectedIndexChanged);
            // 
            // cityLabel
            // 
            this.cityLabel.AccessibleDescription = null;
            this.cityLabel.AccessibleName = null;
            resources.ApplyResources(this.cityLabel, "cityLabel");
            this.cityLabel.Font = null;
            this.cityLabel.Name = "cityLabel";
            this.toolTip.SetToolTip(this.cityLabel, resources.GetString("cityLabel.ToolTip"));
            // 
            // projectGroupBox
            // 
            this.projectGroupBox.AccessibleDescription = null;
            this.projectGroupBox.AccessibleName = null;
            resources.ApplyResources(this.projectGroupBox, "projectGroupBox");
            this.projectGroupBox.BackgroundImage = null;
            this.projectGroupBox.Controls.Add(this.projectFullpathLabel);
            this.projectGroupBox.Controls.Add(this.modelFullPathEditBox);
            this.projectGroupBox.Controls.Add(this.modelCatalogueComboBox);
            this.projectGroupBox.Controls.Add(this.modelNameLabel);
            this.projectGroupBox.Controls.Add(this.modelCatalogueLabel);
            this.projectGroupBox.Controls.Add(this.modelNameEditBox);
            this.projectGroupBox.Font = null;
            this.projectGroupBox.Name = "projectGroupBox";
            this.projectGroupBox.TabStop = false;
            this.toolTip.SetToolTip(this.projectGroupBox, resources.GetString("projectGroupBox.ToolTip"));
            // 
            // projectFullpathLabel
            // 
            this.projectFullpathLabel.AccessibleDescription = null;
            this.projectFullpathLabel.AccessibleName = null;
            resources.ApplyResources(this.projectFullpathLabel, "projectFullpathLabel");
            this.projectFullpathLabel.Name = "projectFullpathLabel";
            this.toolTip.SetToolTip(this.projectFullpathLabel, resources.GetString("projectFullpathLabel.ToolTip"));
            // 
            // modelFullPathEditBox
            // 
            this.modelFullPathEditBox.AccessibleDescription = null;
            this.modelFullPathEditBox.AccessibleName = null;
            resources.ApplyResources(this.modelFullPathEditBox, "modelFullPathEditBox");
            this.modelFullPathEditBox.BackgroundImage = null;
            this.modelFullPathEditBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.modelFullPathEditBox.Font = null;
            this.modelFullPathEditBox.Name = "modelFullPathEditBox";
            this.modelFullPathEditBox.ReadOnly = true;
            this.toolTip.SetToolTip(this.modelFullPathEditBox, resources.GetString("modelFullPathEditBox.ToolTip"));
            // 
            // modelCatalogueComboBox
            // 
            this.modelCatalogueComboBox.AccessibleDescription = null;
            this.modelCatalogueComboBox.AccessibleName = null;
            resources.ApplyResources(this.modelCatalogueComboBox, "modelCatalogueComboBox");
            this.modelCatalogueComboBox.BackgroundImage = null;
            this.modelCatalogueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modelCatalogueComboBox.Font = null;
            this.modelCatalogueComboBox.FormattingEnabled = true;
            this.modelCatalogueComboBox.Name = "modelCatalogueComboBox";
            this.toolTip.SetToolTip(this.modelCatalogueComboBox, resources.GetString("modelCatalogueComboBox.ToolTip"));
            this.modelCatalogueComboBox.SelectedIndexChanged += new System.EventHandler(this.modelCatalogueComboBox_SelectedIndexChanged);
            // 
            // modelNameLabel
            // 
            this.modelNameLabel.AccessibleDescription = null;
            this.modelNameLabel.AccessibleName = null;
            resources.ApplyResources(this.modelNameLabel, "modelNameLabel");
            this.modelNameLabel.Font = null;
            this.modelNameLabel.Name = "modelNameLabel";
            this.toolTip.SetToolTip(this.modelNameLabel, resources.GetString("modelNameLabel.ToolTip"));
            // 
            // modelCatalogueLabel
            // 
            this.modelCatalogueLabel.AccessibleDescription = null;
            this.modelCatalogueLabel.AccessibleName = null;
            resources.ApplyResources(this.modelCatalogueLabel, "modelCatalogueLabel");
            this.modelCatalogueLabel.Font = null;
            this.modelCatalogueLabel.Name = "modelCatalogueLabel";
            this.toolTip.SetToolTip(this.modelCatalogueLabel, resources.GetString("modelCatalogueLabel.ToolTip"));
            // 
            // modelNameEditBox
            // 
            this.modelNameEditBox.AccessibleDescription = null;
            this.modelNameEditBox.AccessibleName = null;
            resources.ApplyResources(this.modelNameEditBox, "modelNameEditBox");
            this.modelNameEditBox.BackgroundImage = null;
            this.modelNameEditBox.Font = null;
            this.modelNameEditBox.Name = "modelNameEditBox";
            this.toolTip.SetToolTip(this.modelNameEditBox, resources.GetString("modelNameEditBox.ToolTip"));
            this.modelNameEditBox.TextChanged += new System.EventHandler(this.modelNameEditBox_TextChanged);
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
            this.toolTip.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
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
            this.toolTip.SetToolTip(this.okButton, resources.GetString("okButton.ToolTip"));
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // RenameProjectDialog
            // 
            this.AcceptButton = this.okButton;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cityComboBox);
            this.Controls.Add(this.cityLabel);
            this.Controls.Add(this.projectGroupBox);
            this.Font = null;
            this.Name = "RenameProjectDialog";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.RenameProjectDialog_Load);
            this.projectGroupBox.ResumeLayout(false);
            this.projectGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ComboBox cityComboBox;
        private System.Windows.Forms.Label cityLabel;
        private System.Windows.Forms.GroupBox projectGroupBox;
        private System.Windows.Forms.Label projectFullpathLabel;
        private System.Windows.Forms.TextBox modelFullPathEditBox;
        private System.Windows.Forms.ComboBox modelCatalogueComboBox;
        private System.Windows.Forms.Label modelNameLabel;
        private System.Windows.Forms.Label modelCatalogueLabel;
        private System.Windows.Forms.TextBox modelNameEditBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label label1;
    }
}
