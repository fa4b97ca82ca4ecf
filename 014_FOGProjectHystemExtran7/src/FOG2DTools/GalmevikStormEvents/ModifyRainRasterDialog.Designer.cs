using System.Drawing;


namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    partial class ModifyRainRasterDialog
    {
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyRainRasterDialog));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbPolygonReferencePointColumn = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbReferencePointIdColumn = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkNotSiltedRare = new System.Windows.Forms.CheckBox();
            this.chkNotSiltedExceptional = new System.Windows.Forms.CheckBox();
            this.chkSiltedRare = new System.Windows.Forms.CheckBox();
            this.chkSiltedExceptional = new System.Windows.Forms.CheckBox();
            this.chkSiltedExtreme = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOutputDirectoryName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.gbScenarios = new System.Windows.Forms.GroupBox();
            this.folderPathControlInputDirectory = new FOG.Common.Controls.FolderPathControl();
            this.folderPathControlOutputDirectory = new FOG.Common.Controls.FolderPathControl();
            this.label6 = new System.Windows.Forms.Label();
            this.layerSelectionControlReferencePoints = new FOG.Project.HystemExtran7.DataTransferWizard.Wizard.LayerSelectionControl();
            this.layerSelectionControlPolygonLayer = new FOG.Project.HystemExtran7.DataTransferWizard.Wizard.LayerSelectionControl();
            gbScenarios.SuspendLayout();
            SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbPolygonReferencePointColumn
            // 
            resources.ApplyResources(this.cmbPolygonReferencePointColumn, "cmbPolygonReferencePointColumn");
            this.cmbPolygonReferencePointColumn.FormattingEnabled = true;
            this.cmbPolygonReferencePointColumn.Name = "cmbPolygonReferencePointColumn";
            this.cmbPolygonReferencePointColumn.SelectedIndexChanged += new System.EventHandler(this.cmbPolygonReferencePointColumn_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmbReferencePointIdColumn
            // 
            resources.ApplyResources(this.cmbReferencePointIdColumn, "cmbReferencePointIdColumn");
            this.cmbReferencePointIdColumn.FormattingEnabled = true;
            this.cmbReferencePointIdColumn.Name = "cmbReferencePointIdColumn";
            this.cmbReferencePointIdColumn.SelectedIndexChanged += new System.EventHandler(this.cmbReferencePointIdColumn_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // chkNotSiltedRare
            // 
            resources.ApplyResources(this.chkNotSiltedRare, "chkNotSiltedRare");
            this.chkNotSiltedRare.Name = "chkNotSiltedRare";
            this.chkNotSiltedRare.UseVisualStyleBackColor = true;
            this.chkNotSiltedRare.CheckedChanged += new System.EventHandler(this.chkNotSiltedRare_CheckedChanged);
            // 
            // chkNotSiltedExceptional
            // 
            resources.ApplyResources(this.chkNotSiltedExceptional, "chkNotSiltedExceptional");
            this.chkNotSiltedExceptional.Name = "chkNotSiltedExceptional";
            this.chkNotSiltedExceptional.UseVisualStyleBackColor = true;
            this.chkNotSiltedExceptional.CheckedChanged += new System.EventHandler(this.chkNotSiltedExceptional_CheckedChanged);
            // 
            // chkSiltedRare
            // 
            resources.ApplyResources(this.chkSiltedRare, "chkSiltedRare");
            this.chkSiltedRare.Name = "chkSiltedRare";
            this.chkSiltedRare.UseVisualStyleBackColor = true;
            this.chkSiltedRare.CheckedChanged += new System.EventHandler(this.chkSiltedRare_CheckedChanged);
            // 
            // chkSiltedExceptional
            // 
            resources.ApplyResources(this.chkSiltedExceptional, "chkSiltedExceptional");
            this.chkSiltedExceptional.Name = "chkSiltedExceptional";
            this.chkSiltedExceptional.UseVisualStyleBackColor = true;
            this.chkSiltedExceptional.CheckedChanged += new System.EventHandler(this.chkSiltedExceptional_CheckedChanged);
            // 
            // chkSiltedExtreme
            // 
            resources.ApplyResources(this.chkSiltedExtreme, "chkSiltedExtreme");
            this.chkSiltedExtreme.Name = "chkSiltedExtreme";
            this.chkSiltedExtreme.UseVisualStyleBackColor = true;
            this.chkSiltedExtreme.CheckedChanged += new System.EventHandler(this.chkSiltedExtreme_CheckedChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtOutputDirectoryName
            // 
            resources.ApplyResources(this.txtOutputDirectoryName, "txtOutputDirectoryName");
            this.txtOutputDirectoryName.Name = "txtOutputDirectoryName";
            this.txtOutputDirectoryName.TextChanged += new System.EventHandler(this.txtOutputDirectoryName_TextChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // gbScenarios
            // 
            resources.ApplyResources(this.gbScenarios, "gbScenarios");
            this.gbScenarios.Controls.Add(this.chkNotSiltedRare);
            this.gbScenarios.Controls.Add(this.chkNotSiltedExceptional);
            this.gbScenarios.Controls.Add(this.chkSiltedRare);
            this.gbScenarios.Controls.Add(this.chkSiltedExceptional);
            this.gbScenarios.Controls.Add(this.chkSiltedExtreme);
            this.gbScenarios.Name = "gbScenarios";
            this.gbScenarios.TabStop = false;
            // 
            // folderPathControlInputDirectory
            // 
            resources.ApplyResources(this.folderPathControlInputDirectory, "folderPathControlInputDirectory");
            this.folderPathControlInputDirectory.Description = null;
            this.folderPathControlInputDirectory.Name = "folderPathControlInputDirectory";
            this.folderPathControlInputDirectory.ShowNewFolderButton = false;
            this.folderPathControlInputDirectory.UseLabelAsPathStorage = false;
            // 
            // folderPathControlOutputDirectory
            // 
            resources.ApplyResources(this.folderPathControlOutputDirectory, "folderPathControlOutputDirectory");
            this.folderPathControlOutputDirectory.Description = null;
            this.folderPathControlOutputDirectory.Name = "folderPathControlOutputDirectory";
            this.folderPathControlOutputDirectory.ShowNewFolderButton = false;
            this.folderPathControlOutputDirectory.UseLabelAsPathStorage = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // layerSelectionControlReferencePoints
            // 
            resources.ApplyResources(this.layerSelectionControlReferencePoints, "layerSelectionControlReferencePoints");
            this.layerSelectionControlReferencePoints.AllowResizeDropDown = true;
            this.layerSelectionControlReferencePoints.ControlSize = new System.Drawing.Size(121, 97);
            this.layerSelectionControlReferencePoints.DropSize = new System.Drawing.Size(172, 17);
            this.layerSelectionControlReferencePoints.GeometryType = ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint;
            this.layerSelectionControlReferencePoints.IncludeWorkspaceOption = false;
            this.layerSelectionControlReferencePoints.Map = null;
            this.layerSelectionControlReferencePoints.Name = "layerSelectionControlReferencePoints";
            this.layerSelectionControlReferencePoints.SelectedIndexChanged += new System.EventHandler(this.layerSelectionControlReferencePoints_SelectedIndexChanged);
            // 
            // layerSelectionControlPolygonLayer
            // 
            resources.ApplyResources(this.layerSelectionControlPolygonLayer, "layerSelectionControlPolygonLayer");
            this.layerSelectionControlPolygonLayer.AllowResizeDropDown = true;
            this.layerSelectionControlPolygonLayer.ControlSize = new System.Drawing.Size(121, 97);
            this.layerSelectionControlPolygonLayer.DropSize = new System.Drawing.Size(172, 17);
            this.layerSelectionControlPolygonLayer.GeometryType = ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon;
            this.layerSelectionControlPolygonLayer.IncludeWorkspaceOption = false;
            this.layerSelectionControlPolygonLayer.Map = null;
            this.layerSelectionControlPolygonLayer.Name = "layerSelectionControlPolygonLayer";
            this.layerSelectionControlPolygonLayer.SelectedIndexChanged += new System.EventHandler(this.layerSelectionControlPolygonLayer_SelectedIndexChanged);
            // 
            // ModifyRainRasterDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.folderPathControlOutputDirectory);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.folderPathControlInputDirectory);
            this.Controls.Add(this.gbScenarios);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtOutputDirectoryName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbReferencePointIdColumn);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.layerSelectionControlReferencePoints);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbPolygonReferencePointColumn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.layerSelectionControlPolygonLayer);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "ModifyRainRasterDialog";
            gbScenarios.ResumeLayout(false);
            gbScenarios.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private FOG.Project.HystemExtran7.DataTransferWizard.Wizard.LayerSelectionControl layerSelectionControlPolygonLayer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbPolygonReferencePointColumn;
        private System.Windows.Forms.Label label3;
        private FOG.Project.HystemExtran7.DataTransferWizard.Wizard.LayerSelectionControl layerSelectionControlReferencePoints;
        private System.Windows.Forms.ComboBox cmbReferencePointIdColumn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkNotSiltedRare;
        private System.Windows.Forms.CheckBox chkNotSiltedExceptional;
        private System.Windows.Forms.CheckBox chkSiltedRare;
        private System.Windows.Forms.CheckBox chkSiltedExceptional;
        private System.Windows.Forms.CheckBox chkSiltedExtreme;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtOutputDirectoryName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox gbScenarios;
        private FOG.Common.Controls.FolderPathControl folderPathControlInputDirectory;
        private FOG.Common.Controls.FolderPathControl folderPathControlOutputDirectory;
        private System.Windows.Forms.Label label6;
    }
}
