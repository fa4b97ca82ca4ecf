namespace FOG.Project.HystemExtran7.Settings.Input
{
    partial class He7InputSettingsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7InputSettingsControl));
            this.chkHystemExpert = new System.Windows.Forms.CheckBox();
            this.chkExtranExpert = new System.Windows.Forms.CheckBox();
            this.chkExtensions = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkHystemExpert
            // 
            resources.ApplyResources(this.chkHystemExpert, "chkHystemExpert");
            this.chkHystemExpert.Name = "chkHystemExpert";
            this.chkHystemExpert.UseVisualStyleBackColor = true;
            // 
            // chkExtranExpert
            // 
            resources.ApplyResources(this.chkExtranExpert, "chkExtranExpert");
            this.chkExtranExpert.Name = "chkExtranExpert";
            this.chkExtranExpert.UseVisualStyleBackColor = true;
            // 
            // chkExtensions
            // 
            resources.ApplyResources(this.chkExtensions, "chkExtensions");
            this.chkExtensions.Name = "chkExtensions";
            this.chkExtensions.UseVisualStyleBackColor = true;
            // 
            // He7InputSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkExtensions);
            this.Controls.Add(this.chkExtranExpert);
            this.Controls.Add(this.chkHystemExpert);
            this.Name = "He7InputSettingsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkHystemExpert;
        private System.Windows.Forms.CheckBox chkExtranExpert;
        private System.Windows.Forms.CheckBox chkExtensions;
    }
}
