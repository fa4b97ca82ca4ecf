using System;
using System.Windows.Forms;
using FOG.Interfaces;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Project.GUI;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
	partial class He7ParametersDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (!IsDisposed)
			{
				if (disposing && (components != null))
				{
					components.Dispose();
				}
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
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (He7ParametersDialog));
		    this.btnHelp = new System.Windows.Forms.Button();
		    this.trvSettings = new System.Windows.Forms.TreeView();
		    this.pnlPlaceHolder = new System.Windows.Forms.Panel();
		    this.lblBevel = new System.Windows.Forms.Label();
		    this.btnOK = new System.Windows.Forms.Button();
		    this.btnCancel = new System.Windows.Forms.Button();
		    this.btnApply = new System.Windows.Forms.Button();
		    this.SuspendLayout();
		    // 
		    // btnHelp
		    // 
		    resources.ApplyResources(this.btnHelp, "btnHelp");
		    this.btnHelp.CausesValidation = false;
		    this.btnHelp.Name = "btnHelp";
		    this.btnHelp.UseVisualStyleBackColor = true;
		    this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
		    // 
		    // trvSettings
		    // 
		    resources.ApplyResources(this.trvSettings, "trvSettings");
		    this.trvSettings.HideSelection = false;
		    this.trvSettings.Name = "trvSettings";
		    // 
		    // pnlPlaceHolder
		    // 
		    resources.ApplyResources(this.pnlPlaceHolder, "pnlPlaceHolder");
		    this.pnlPlaceHolder.Name = "pnlPlaceHolder";
		    // 
		    // lblBevel
		    // 
		    resources.ApplyResources(this.lblBevel, "lblBevel");
		    this.lblBevel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		    this.lblBevel.Name = "lblBevel";
		    // 
		    // btnOK
		    // 
		    resources.ApplyResources(this.btnOK, "btnOK");
		    this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		    this.btnOK.Name = "btnOK";
		    this.btnOK.UseVisualStyleBackColor = true;
		    this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
		    // 
		    // btnCancel
		    // 
		    resources.ApplyResources(this.btnCancel, "btnCancel");
		    this.btnCancel.CausesValidation = false;
		    this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    this.btnCancel.Name = "btnCancel";
		    this.btnCancel.UseVisualStyleBackColor = true;
		    this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		    // 
		    // btnApply
		    // 
		    resources.ApplyResources(this.btnApply, "btnApply");
		    this.btnApply.Name = "btnApply";
		    this.btnApply.UseVisualStyleBackColor = true;
		    this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
		    // 
		    // He7ParametersDialog
		    // 
		    this.AcceptButton = this.btnOK;
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		    this.CancelButton = this.btnCancel;
		    resources.ApplyResources(this, "$this");
		    this.Controls.Add(this.btnApply);
		    this.Controls.Add(this.btnHelp);
		    this.Controls.Add(this.trvSettings);
		    this.Controls.Add(this.pnlPlaceHolder);
		    this.Controls.Add(this.lblBevel);
		    this.Controls.Add(this.btnOK);
		    this.Controls.Add(this.btnCancel);
		    this.Name = "He7ParametersDialog";
		    this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
		    this.ResumeLayout(false);
		}

		#endregion

		private Button btnHelp;
		private TreeView trvSettings;
		private Panel pnlPlaceHolder;
		private Label lblBevel;
		private Button btnOK;
		private Button btnCancel;
		private Button btnApply;
	}
}
