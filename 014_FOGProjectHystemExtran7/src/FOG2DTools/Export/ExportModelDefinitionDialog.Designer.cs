namespace FOG.Project.HystemExtran7.FOG2DTools.Export
{
    partial class ExportModelDefinitionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private readonly ModelDefinitionExportManager m_exportManager;
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

        #region Windows Form Designer generiert

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportModelDefinitionDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.checkBoxBuildings = new System.Windows.Forms.CheckBox();
            this.checkBoxBreaklines = new System.Windows.Forms.CheckBox();
            this.checkBox2DGroundtypeAreas = new System.Windows.Forms.CheckBox();
            this.checkBoxInlets = new System.Windows.Forms.CheckBox();
            this.checkBoxMeasures = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxModelDefinitionName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.chkHystem2D = new System.Windows.Forms.CheckBox();
            this.chkSpecialResolutionZones = new System.Windows.Forms.CheckBox();
            this.chkControlSections = new System.Windows.Forms.CheckBox();
            this.chkBuildingsAsElevation = new System.Windows.Forms.CheckBox();
            this.chkBoundaryCondtions = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // checkBoxBuildings
            // 
            resources.ApplyResources(this.checkBoxBuildings, "checkBoxBuildings");
            this.checkBoxBuildings.Checked = true;
            this.checkBoxBuildings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBuildings.Name = "checkBoxBuildings";
            this.checkBoxBuildings.UseVisualStyleBackColor = true;
            // 
            // checkBoxBreaklines
            // 
            resources.ApplyResources(this.checkBoxBreaklines, "checkBoxBreaklines");
            this.checkBoxBreaklines.Checked = true;
            this.checkBoxBreaklines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBreaklines.Name = "checkBoxBreaklines";
            this.checkBoxBreaklines.UseVisualStyleBackColor = true;
            // 
            // checkBox2DGroundtypeAreas
            // 
            resources.ApplyResources(this.checkBox2DGroundtypeAreas, "checkBox2DGroundtypeAreas");
            this.checkBox2DGroundtypeAreas.Checked = true;
            this.checkBox2DGroundtypeAreas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2DGroundtypeAreas.Name = "checkBox2DGroundtypeAreas";
            this.checkBox2DGroundtypeAreas.UseVisualStyleBackColor = true;
            // 
            // checkBoxInlets
            // 
            resources.ApplyResources(this.checkBoxInlets, "checkBoxInlets");
            this.checkBoxInlets.Checked = true;
            this.checkBoxInlets.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInlets.Name = "checkBoxInlets";
            this.checkBoxInlets.UseVisualStyleBackColor = true;
            // 
            // checkBoxMeasures
            // 
            resources.ApplyResources(this.checkBoxMeasures, "checkBoxMeasures");
            this.checkBoxMeasures.Checked = true;
            this.checkBoxMeasures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMeasures.Name = "checkBoxMeasures";
            this.checkBoxMeasures.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxModelDefinitionName
            // 
            resources.ApplyResources(this.textBoxModelDefinitionName, "textBoxModelDefinitionName");
            this.textBoxModelDefinitionName.Name = "textBoxModelDefinitionName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // chkHystem2D
            // 
            resources.ApplyResources(this.chkHystem2D, "chkHystem2D");
            this.chkHystem2D.Name = "chkHystem2D";
            this.chkHystem2D.UseVisualStyleBackColor = true;
            // 
            // chkSpecialResolutionZones
            // 
            resources.ApplyResources(this.chkSpecialResolutionZones, "chkSpecialResolutionZones");
            this.chkSpecialResolutionZones.Checked = true;
            this.chkSpecialResolutionZones.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSpecialResolutionZones.Name = "chkSpecialResolutionZones";
            this.chkSpecialResolutionZones.UseVisualStyleBackColor = true;
            // 
            // chkControlSections
            // 
            resources.ApplyResources(this.chkControlSections, "chkControlSections");
            this.chkControlSections.Checked = true;
            this.chkControlSections.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkControlSections.Name = "chkControlSections";
            this.chkControlSections.UseVisualStyleBackColor = true;
            // 
            // chkBuildingsAsElevation
            // 
            resources.ApplyResources(this.chkBuildingsAsElevation, "chkBuildingsAsElevation");
            this.chkBuildingsAsElevation.Name = "chkBuildingsAsElevation";
            this.chkBuildingsAsElevation.UseVisualStyleBackColor = true;
            // 
            // chkBoundaryCondtions
            // 
            resources.ApplyResources(this.chkBoundaryCondtions, "chkBoundaryCondtions");
            this.chkBoundaryCondtions.Checked = true;
            this.chkBoundaryCondtions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoundaryCondtions.Name = "chkBoundaryCondtions";
            this.chkBoundaryCondtions.UseVisualStyleBackColor = true;
            // 
            // ExportModelDefinitionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkBoundaryCondtions);
            this.Controls.Add(this.chkBuildingsAsElevation);
            this.Controls.Add(this.chkControlSections);
            this.Controls.Add(this.chkSpecialResolutionZones);
            this.Controls.Add(this.chkHystem2D);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxModelDefinitionName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxMeasures);
            this.Controls.Add(this.checkBoxInlets);
            this.Controls.Add(this.checkBox2DGroundtypeAreas);
            this.Controls.Add(this.checkBoxBreaklines);
            this.Controls.Add(this.checkBoxBuildings);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "ExportModelDefinitionDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion


        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox checkBoxBuildings;
        private System.Windows.Forms.CheckBox checkBoxBreaklines;
        private System.Windows.Forms.CheckBox checkBox2DGroundtypeAreas;
        private System.Windows.Forms.CheckBox checkBoxInlets;
        private System.Windows.Forms.CheckBox checkBoxMeasures;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxModelDefinitionName;
        private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.CheckBox chkHystem2D;
		private System.Windows.Forms.CheckBox chkSpecialResolutionZones;
        private System.Windows.Forms.CheckBox chkControlSections;
        private System.Windows.Forms.CheckBox chkBuildingsAsElevation;
        private System.Windows.Forms.CheckBox chkBoundaryCondtions;
    }
}
