namespace FOG.Project.HystemExtran7.Network {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	partial class He7SelectAboveBelowDialog {

		#region Windows-Form-Generated code

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7SelectAboveBelowDialog));
			this.m_gpbSelectionType = new System.Windows.Forms.GroupBox();
			this.m_rbtnBelow = new System.Windows.Forms.RadioButton();
			this.m_rbtnAbove = new System.Windows.Forms.RadioButton();
			this.m_chkEntireSubnetwork = new System.Windows.Forms.CheckBox();
			this.m_chkEndOnInactiveElement = new System.Windows.Forms.CheckBox();
			this.m_chkEndOnWeir = new System.Windows.Forms.CheckBox();
			this.m_chkEndOnStructure = new System.Windows.Forms.CheckBox();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.m_gpbSelectionType.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_gpbSelectionType
			// 
			resources.ApplyResources(this.m_gpbSelectionType, "m_gpbSelectionType");
			this.m_gpbSelectionType.Controls.Add(this.m_rbtnBelow);
			this.m_gpbSelectionType.Controls.Add(this.m_rbtnAbove);
			this.m_gpbSelectionType.Name = "m_gpbSelectionType";
			this.m_gpbSelectionType.TabStop = false;
			// 
			// m_rbtnBelow
			// 
			resources.ApplyResources(this.m_rbtnBelow, "m_rbtnBelow");
			this.m_rbtnBelow.Name = "m_rbtnBelow";
			this.m_rbtnBelow.UseVisualStyleBackColor = true;
			// 
			// m_rbtnAbove
			// 
			resources.ApplyResources(this.m_rbtnAbove, "m_rbtnAbove");
			this.m_rbtnAbove.Checked = true;
			this.m_rbtnAbove.Name = "m_rbtnAbove";
			this.m_rbtnAbove.TabStop = true;
			this.m_rbtnAbove.UseVisualStyleBackColor = true;
			// 
			// m_chkEntireSubnetwork
			// 
			resources.ApplyResources(this.m_chkEntireSubnetwork, "m_chkEntireSubnetwork");
			this.m_chkEntireSubnetwork.Name = "m_chkEntireSubnetwork";
			this.m_chkEntireSubnetwork.UseVisualStyleBackColor = true;
			this.m_chkEntireSubnetwork.CheckedChanged += new System.EventHandler(this.m_chkEntireSubnetwork_CheckedChanged);
			// 
			// m_chkEndOnInactiveElement
			// 
			resources.ApplyResources(this.m_chkEndOnInactiveElement, "m_chkEndOnInactiveElement");
			this.m_chkEndOnInactiveElement.Name = "m_chkEndOnInactiveElement";
			this.m_chkEndOnInactiveElement.UseVisualStyleBackColor = true;
			// 
			// m_chkEndOnWeir
			// 
			resources.ApplyResources(this.m_chkEndOnWeir, "m_chkEndOnWeir");
			this.m_chkEndOnWeir.Name = "m_chkEndOnWeir";
			this.m_chkEndOnWeir.UseVisualStyleBackColor = true;
			// 
			// m_chkEndOnStructure
			// 
			resources.ApplyResources(this.m_chkEndOnStructure, "m_chkEndOnStructure");
			this.m_chkEndOnStructure.Name = "m_chkEndOnStructure";
			this.m_chkEndOnStructure.UseVisualStyleBackColor = true;
			this.m_chkEndOnStructure.CheckedChanged += new System.EventHandler( this.m_chkEndOnStructure_CheckedChanged);
			// 
			// m_btnCancel
			// 
			resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
			this.m_btnCancel.CausesValidation = false;
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.UseVisualStyleBackColor = true;
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// m_btnOK
			// 
			resources.ApplyResources(this.m_btnOK, "m_btnOK");
			this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.UseVisualStyleBackColor = true;
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// He7SelectAboveBelowDialog
			// 
			this.AcceptButton = this.m_btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_btnCancel;
			this.Controls.Add(this.m_chkEntireSubnetwork);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.m_chkEndOnInactiveElement);
			this.Controls.Add(this.m_btnOK);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_chkEndOnWeir);
			this.Controls.Add(this.m_gpbSelectionType);
			this.Controls.Add(this.m_chkEndOnStructure);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "He7SelectAboveBelowDialog";
			this.m_gpbSelectionType.ResumeLayout(false);
			this.m_gpbSelectionType.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.GroupBox m_gpbSelectionType;
		private System.Windows.Forms.RadioButton m_rbtnBelow;
		private System.Windows.Forms.RadioButton m_rbtnAbove;
		private System.Windows.Forms.CheckBox m_chkEndOnStructure;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.CheckBox m_chkEndOnWeir;
		private System.Windows.Forms.CheckBox m_chkEndOnInactiveElement;
		private System.Windows.Forms.CheckBox m_chkEntireSubnetwork;

		#endregion

	}
}
