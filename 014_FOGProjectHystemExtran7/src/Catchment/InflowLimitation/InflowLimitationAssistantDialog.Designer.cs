namespace FOG.Project.HystemExtran7.Catchment.InflowLimitation
{
    partial class InflowLimitationAssistantDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InflowLimitationAssistantDialog));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAreaSpecific = new System.Windows.Forms.RadioButton();
            this.rbAbsolute = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.numMaximumRunoff = new FOG.Common.FogNumericControl(this.components);
            this.lblMaxRunoff = new System.Windows.Forms.Label();
            this.pnlAbsolute = new System.Windows.Forms.Panel();
            this.pnlAreaSpecific = new System.Windows.Forms.Panel();
            this.rbEntireCatchment = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.numConstantSealingDegree = new FOG.Common.FogNumericControl(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.rbConstantSealingDegree = new System.Windows.Forms.RadioButton();
            this.numMaxRunoffYield = new FOG.Common.FogNumericControl(this.components);
            this.rbIndividualSealingDegree = new System.Windows.Forms.RadioButton();
            this.lblRunoffYield = new System.Windows.Forms.Label();
            this.pnlAbsolute.SuspendLayout();
            this.pnlAreaSpecific.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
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
            // btnAreaSpecific
            // 
            resources.ApplyResources(this.btnAreaSpecific, "btnAreaSpecific");
            this.btnAreaSpecific.Checked = true;
            this.btnAreaSpecific.Name = "btnAreaSpecific";
            this.btnAreaSpecific.TabStop = true;
            this.btnAreaSpecific.UseVisualStyleBackColor = true;
            // 
            // rbAbsolute
            // 
            resources.ApplyResources(this.rbAbsolute, "rbAbsolute");
            this.rbAbsolute.Name = "rbAbsolute";
            this.rbAbsolute.UseVisualStyleBackColor = true;
            this.rbAbsolute.CheckedChanged += new System.EventHandler(this.rbAbsolute_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numMaximumRunoff
            // 
            resources.ApplyResources(this.numMaximumRunoff, "numMaximumRunoff");
            this.numMaximumRunoff.Max = 100000D;
            this.numMaximumRunoff.Min = -100000D;
            this.numMaximumRunoff.Name = "numMaximumRunoff";
            this.numMaximumRunoff.Precision = -1;
            this.numMaximumRunoff.Value = null;
            // 
            // lblMaxRunoff
            // 
            resources.ApplyResources(this.lblMaxRunoff, "lblMaxRunoff");
            this.lblMaxRunoff.Name = "lblMaxRunoff";
            // 
            // pnlAbsolute
            // 
            resources.ApplyResources(this.pnlAbsolute, "pnlAbsolute");
            this.pnlAbsolute.Controls.Add(this.lblMaxRunoff);
            this.pnlAbsolute.Controls.Add(this.label3);
            this.pnlAbsolute.Controls.Add(this.numMaximumRunoff);
            this.pnlAbsolute.Name = "pnlAbsolute";
            // 
            // pnlAreaSpecific
            // 
            resources.ApplyResources(this.pnlAreaSpecific, "pnlAreaSpecific");
            this.pnlAreaSpecific.Controls.Add(this.rbEntireCatchment);
            this.pnlAreaSpecific.Controls.Add(this.label2);
            this.pnlAreaSpecific.Controls.Add(this.numConstantSealingDegree);
            this.pnlAreaSpecific.Controls.Add(this.label6);
            this.pnlAreaSpecific.Controls.Add(this.rbConstantSealingDegree);
            this.pnlAreaSpecific.Controls.Add(this.numMaxRunoffYield);
            this.pnlAreaSpecific.Controls.Add(this.rbIndividualSealingDegree);
            this.pnlAreaSpecific.Controls.Add(this.lblRunoffYield);
            this.pnlAreaSpecific.Name = "pnlAreaSpecific";
            // 
            // rbEntireCatchment
            // 
            resources.ApplyResources(this.rbEntireCatchment, "rbEntireCatchment");
            this.rbEntireCatchment.Name = "rbEntireCatchment";
            this.rbEntireCatchment.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numConstantSealingDegree
            // 
            resources.ApplyResources(this.numConstantSealingDegree, "numConstantSealingDegree");
            this.numConstantSealingDegree.Max = 100000D;
            this.numConstantSealingDegree.Min = -100000D;
            this.numConstantSealingDegree.Name = "numConstantSealingDegree";
            this.numConstantSealingDegree.Precision = -1;
            this.numConstantSealingDegree.ReadOnly = true;
            this.numConstantSealingDegree.Value = null;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // rbConstantSealingDegree
            // 
            resources.ApplyResources(this.rbConstantSealingDegree, "rbConstantSealingDegree");
            this.rbConstantSealingDegree.Name = "rbConstantSealingDegree";
            this.rbConstantSealingDegree.UseVisualStyleBackColor = true;
            this.rbConstantSealingDegree.CheckedChanged += new System.EventHandler(this.rbConstantSealingDegree_CheckedChanged);
            // 
            // numMaxRunoffYield
            // 
            resources.ApplyResources(this.numMaxRunoffYield, "numMaxRunoffYield");
            this.numMaxRunoffYield.Max = 100000D;
            this.numMaxRunoffYield.Min = -100000D;
            this.numMaxRunoffYield.Name = "numMaxRunoffYield";
            this.numMaxRunoffYield.Precision = -1;
            this.numMaxRunoffYield.Value = null;
            // 
            // rbIndividualSealingDegree
            // 
            resources.ApplyResources(this.rbIndividualSealingDegree, "rbIndividualSealingDegree");
            this.rbIndividualSealingDegree.Checked = true;
            this.rbIndividualSealingDegree.Name = "rbIndividualSealingDegree";
            this.rbIndividualSealingDegree.TabStop = true;
            this.rbIndividualSealingDegree.UseVisualStyleBackColor = true;
            // 
            // lblRunoffYield
            // 
            resources.ApplyResources(this.lblRunoffYield, "lblRunoffYield");
            this.lblRunoffYield.Name = "lblRunoffYield";
            // 
            // InflowLimitationAssistantDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAreaSpecific);
            this.Controls.Add(this.pnlAbsolute);
            this.Controls.Add(this.rbAbsolute);
            this.Controls.Add(this.btnAreaSpecific);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Name = "InflowLimitationAssistantDialog";
            this.pnlAbsolute.ResumeLayout(false);
            this.pnlAbsolute.PerformLayout();
            this.pnlAreaSpecific.ResumeLayout(false);
            this.pnlAreaSpecific.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.RadioButton btnAreaSpecific;
        private System.Windows.Forms.RadioButton rbAbsolute;
        private System.Windows.Forms.Label label3;
        private FOG.Common.FogNumericControl numMaximumRunoff;
        private System.Windows.Forms.Label lblMaxRunoff;
        private System.Windows.Forms.Panel pnlAbsolute;
        private System.Windows.Forms.Panel pnlAreaSpecific;
        private System.Windows.Forms.Label label2;
        private FOG.Common.FogNumericControl numConstantSealingDegree;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rbConstantSealingDegree;
        private FOG.Common.FogNumericControl numMaxRunoffYield;
        private System.Windows.Forms.RadioButton rbIndividualSealingDegree;
        private System.Windows.Forms.Label lblRunoffYield;
        private System.Windows.Forms.RadioButton rbEntireCatchment;
    }
}
