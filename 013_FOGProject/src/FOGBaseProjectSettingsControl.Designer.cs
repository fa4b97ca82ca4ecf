namespace FOG.Project
{
    partial class FOGBaseProjectSettingsControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOGBaseProjectSettingsControl));
            this.grbCatchments = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAutoAssignDistance = new System.Windows.Forms.Label();
            this.nmAutoAssignDistance = new FOG.Common.FogNumericControl(this.components);
            this.chbAutoAssignAfterCreating = new System.Windows.Forms.CheckBox();
            this.grbCatchments.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbCatchments
            // 
            resources.ApplyResources(this.grbCatchments, "grbCatchments");
            this.grbCatchments.Controls.Add(this.label1);
            this.grbCatchments.Controls.Add(this.lblAutoAssignDistance);
            this.grbCatchments.Controls.Add(this.nmAutoAssignDistance);
            this.grbCatchments.Controls.Add(this.chbAutoAssignAfterCreating);
            this.grbCatchments.Name = "grbCatchments";
            this.grbCatchments.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblAutoAssignDistance
            // 
            resources.ApplyResources(this.lblAutoAssignDistance, "lblAutoAssignDistance");
            this.lblAutoAssignDistance.Name = "lblAutoAssignDistance";
            // 
            // nmAutoAssignDistance
            // 
            resources.ApplyResources(this.nmAutoAssignDistance, "nmAutoAssignDistance");
            this.nmAutoAssignDistance.Max = 1000000D;
            this.nmAutoAssignDistance.Min = -1000000D;
            this.nmAutoAssignDistance.Name = "nmAutoAssignDistance";
            this.nmAutoAssignDistance.Precision = 0;
            this.nmAutoAssignDistance.Value = 100D;
            // 
            // chbAutoAssignAfterCreating
            // 
            resources.ApplyResources(this.chbAutoAssignAfterCreating, "chbAutoAssignAfterCreating");
            this.chbAutoAssignAfterCreating.Name = "chbAutoAssignAfterCreating";
            this.chbAutoAssignAfterCreating.UseVisualStyleBackColor = true;
            this.chbAutoAssignAfterCreating.CheckedChanged += new System.EventHandler(this.chbAutoAssignAfterCreating_CheckedChanged);
            // 
            // FOGBaseProjectSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbCatchments);
            this.Name = "FOGBaseProjectSettingsControl";
            this.grbCatchments.ResumeLayout(false);
            this.grbCatchments.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbCatchments;
        private System.Windows.Forms.CheckBox chbAutoAssignAfterCreating;
        private System.Windows.Forms.Label lblAutoAssignDistance;
        private FOG.Common.FogNumericControl nmAutoAssignDistance;
        private System.Windows.Forms.Label label1;
    }
}
