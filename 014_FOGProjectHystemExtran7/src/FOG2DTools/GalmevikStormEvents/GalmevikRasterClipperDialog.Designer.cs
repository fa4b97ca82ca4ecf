namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
	partial class GalmevikRasterClipperDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalmevikRasterClipperDialog));
			this.pnlClipLayer = new System.Windows.Forms.Panel();
			this.comboLayer = new FOG.Project.HystemExtran7.DataTransferWizard.Wizard.LayerSelectionControl();
			this.label2 = new System.Windows.Forms.Label();
			this.chkClipLayer = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbScenario = new System.Windows.Forms.ComboBox();
			this.folderPathControlOutputDirectory = new FOG.Common.Controls.FolderPathControl();
			this.label6 = new System.Windows.Forms.Label();
			this.folderPathControlInputDirectory = new FOG.Common.Controls.FolderPathControl();
			this.label7 = new System.Windows.Forms.Label();
			this.txtOutputGeodatabaseName = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.pnlClipLayer.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlClipLayer
			// 
			resources.ApplyResources(this.pnlClipLayer, "pnlClipLayer");
			this.pnlClipLayer.Controls.Add(this.comboLayer);
			this.pnlClipLayer.Controls.Add(this.label2);
			this.pnlClipLayer.Name = "pnlClipLayer";
			// 
			// comboLayer
			// 
			resources.ApplyResources(this.comboLayer, "comboLayer");
			this.comboLayer.AllowResizeDropDown = true;
			this.comboLayer.ControlSize = new System.Drawing.Size(1, 1);
			this.comboLayer.DropSize = new System.Drawing.Size(229, 17);
			this.comboLayer.GeometryType = ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon;
			this.comboLayer.IncludeWorkspaceOption = false;
			this.comboLayer.Map = null;
			this.comboLayer.Name = "comboLayer";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// chkClipLayer
			// 
			resources.ApplyResources(this.chkClipLayer, "chkClipLayer");
			this.chkClipLayer.Name = "chkClipLayer";
			this.chkClipLayer.UseVisualStyleBackColor = true;
			this.chkClipLayer.CheckedChanged += new System.EventHandler(this.chkClipLayer_CheckedChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cmbScenario
			// 
			resources.ApplyResources(this.cmbScenario, "cmbScenario");
			this.cmbScenario.FormattingEnabled = true;
			this.cmbScenario.Name = "cmbScenario";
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
			// folderPathControlInputDirectory
			// 
			resources.ApplyResources(this.folderPathControlInputDirectory, "folderPathControlInputDirectory");
			this.folderPathControlInputDirectory.Description = null;
			this.folderPathControlInputDirectory.Name = "folderPathControlInputDirectory";
			this.folderPathControlInputDirectory.ShowNewFolderButton = false;
			this.folderPathControlInputDirectory.UseLabelAsPathStorage = false;
			this.folderPathControlInputDirectory.OnFolderPathChanged += new FOG.Common.Controls.FolderPathChanged(this.folderPathControlInputDirectory_OnFolderPathChanged);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// txtOutputGeodatabaseName
			// 
			resources.ApplyResources(this.txtOutputGeodatabaseName, "txtOutputGeodatabaseName");
			this.txtOutputGeodatabaseName.Name = "txtOutputGeodatabaseName";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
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
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// GalmevikRasterClipperDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlClipLayer);
			this.Controls.Add(this.chkClipLayer);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbScenario);
			this.Controls.Add(this.folderPathControlOutputDirectory);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.folderPathControlInputDirectory);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtOutputGeodatabaseName);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Name = "GalmevikRasterClipperDialog";
			this.pnlClipLayer.ResumeLayout(false);
			this.pnlClipLayer.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private FOG.Common.Controls.FolderPathControl folderPathControlOutputDirectory;
		private System.Windows.Forms.Label label6;
		private FOG.Common.Controls.FolderPathControl folderPathControlInputDirectory;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtOutputGeodatabaseName;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cmbScenario;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkClipLayer;
		private System.Windows.Forms.Panel pnlClipLayer;
		private FOG.Project.HystemExtran7.DataTransferWizard.Wizard.LayerSelectionControl comboLayer;
	}
}
