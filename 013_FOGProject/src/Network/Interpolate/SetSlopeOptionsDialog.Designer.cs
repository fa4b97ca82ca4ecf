namespace FOG.Project.Network.Interpolate
{
    partial class SetSlopeOptionsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private FOG.Common.FogNumericControl numSlope;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox gbRadioButtons;
        private System.Windows.Forms.RadioButton rbFromLastElevationValue;
        private System.Windows.Forms.RadioButton rbFromFirstElevationValue;
        private System.Windows.Forms.CheckBox chkAdaptManholes;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetSlopeOptionsDialog));
            this.numSlope = new FOG.Common.FogNumericControl(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.gbRadioButtons = new System.Windows.Forms.GroupBox();
            this.rbFromLastElevationValue = new System.Windows.Forms.RadioButton();
            this.rbFromFirstElevationValue = new System.Windows.Forms.RadioButton();
            this.chkAdaptManholes = new System.Windows.Forms.CheckBox();
            this.gbRadioButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // numSlope
            // 
            resources.ApplyResources(this.numSlope, "numSlope");
            this.numSlope.Max = ((object)(100000D));
            this.numSlope.Min = ((object)(-100000D));
            this.numSlope.Name = "numSlope";
            this.numSlope.Precision = -1;
            this.numSlope.Value = ((object)(0D));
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
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // gbRadioButtons
            // 
            resources.ApplyResources(this.gbRadioButtons, "gbRadioButtons");
            this.gbRadioButtons.Controls.Add(this.rbFromLastElevationValue);
            this.gbRadioButtons.Controls.Add(this.rbFromFirstElevationValue);
            this.gbRadioButtons.Name = "gbRadioButtons";
            this.gbRadioButtons.TabStop = false;
            // 
            // rbFromLastElevationValue
            // 
            resources.ApplyResources(this.rbFromLastElevationValue, "rbFromLastElevationValue");
            this.rbFromLastElevationValue.Name = "rbFromLastElevationValue";
            this.rbFromLastElevationValue.UseVisualStyleBackColor = true;
            // 
            // rbFromFirstElevationValue
            // 
            resources.ApplyResources(this.rbFromFirstElevationValue, "rbFromFirstElevationValue");
            this.rbFromFirstElevationValue.Checked = true;
            this.rbFromFirstElevationValue.Name = "rbFromFirstElevationValue";
            this.rbFromFirstElevationValue.TabStop = true;
            this.rbFromFirstElevationValue.UseVisualStyleBackColor = true;
            // 
            // chkAdaptManholes
            // 
            resources.ApplyResources(this.chkAdaptManholes, "chkAdaptManholes");
            this.chkAdaptManholes.Checked = true;
            this.chkAdaptManholes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAdaptManholes.Name = "chkAdaptManholes";
            this.chkAdaptManholes.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkAdaptManholes);
            this.Controls.Add(this.gbRadioButtons);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numSlope);
            this.Name = "SetSlopeOptionsDialog";
            this.gbRadioButtons.ResumeLayout(false);
            this.gbRadioButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
