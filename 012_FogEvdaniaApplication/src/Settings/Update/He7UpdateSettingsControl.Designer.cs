namespace Fog.Evdania.Application.Settings.Update
{
	partial class He7UpdateSettingsControl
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7UpdateSettingsControl));
			this.btnSearchNow = new System.Windows.Forms.Button();
			this.lblResult = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnSearchNow
			// 
			resources.ApplyResources(this.btnSearchNow, "btnSearchNow");
			this.btnSearchNow.Name = "btnSearchNow";
			this.btnSearchNow.UseVisualStyleBackColor = true;
			this.btnSearchNow.Click += new System.EventHandler(this.btnSearchNow_Click);
			// 
			// lblResult
			// 
			resources.ApplyResources(this.lblResult, "lblResult");
			this.lblResult.Name = "lblResult";
			// 
			// He7UpdateSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.btnSearchNow);
			this.Name = "He7UpdateSettingsControl";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.Button btnSearchNow;
		private System.Windows.Forms.Label lblResult;
	}
}
