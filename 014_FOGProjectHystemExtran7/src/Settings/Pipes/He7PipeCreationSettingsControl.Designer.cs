namespace FOG.Project.HystemExtran7.Settings.Pipes
{
	partial class He7PipeCreationSettingsControl
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7PipeCreationSettingsControl));
			this.numDiameter = new FOG.Common.FogNumericControl(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// numDiameter
			// 
			resources.ApplyResources(this.numDiameter, "numDiameter");
			this.numDiameter.DataType = FOG.Common.FogNumericControl.NumericType.Double;
			this.numDiameter.Max = int.MaxValue;
			this.numDiameter.Min = int.MinValue;
			this.numDiameter.Name = "numDiameter";
			this.numDiameter.Precision = -1;
			this.numDiameter.Value = null;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// He7PipeCreationSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.numDiameter);
			this.Controls.Add(this.label1);
			this.Name = "He7PipeCreationSettingsControl";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private FOG.Common.FogNumericControl numDiameter;
		private System.Windows.Forms.Label label1;
	}
}
