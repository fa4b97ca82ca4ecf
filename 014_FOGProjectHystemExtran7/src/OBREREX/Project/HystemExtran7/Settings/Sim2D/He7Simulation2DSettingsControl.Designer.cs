namespace FOG.Project.HystemExtran7.Settings.Sim2D
{
    partial class He7Simulation2DSettingsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7Simulation2DSettingsControl));
            this.numMinWaterlevel = new FOG.Common.FogNumericControl(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // numMinWaterlevel
            // 
            resources.ApplyResources(this.numMinWaterlevel, "numMinWaterlevel");
            this.numMinWaterlevel.Max = 100000D;
            this.numMinWaterlevel.Min = -100000D;
            this.numMinWaterlevel.Name = "numMinWaterlevel";
            this.numMinWaterlevel.Precision = -1;
            this.numMinWaterlevel.Value = null;
            this.numMinWaterlevel.Leave += new System.EventHandler(this.numMinWaterlevel_Leave);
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
            // He7Simulation2DSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numMinWaterlevel);
            this.Controls.Add(this.label1);
            this.Name = "He7Simulation2DSettingsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Common.FogNumericControl numMinWaterlevel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
