namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    partial class ConvertToOpenChannelDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertToOpenChannelDialog));
            this.nmRightBank = new FOG.Common.FogNumericControl(this.components);
            this.lblRightBank = new System.Windows.Forms.Label();
            this.nmLeftBank = new FOG.Common.FogNumericControl(this.components);
            this.lblLeftBank = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblMinXIntro = new System.Windows.Forms.Label();
            this.lblMaxXIntro = new System.Windows.Forms.Label();
            this.lblMinX = new System.Windows.Forms.Label();
            this.lblMaxX = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // nmRightBank
            // 
            resources.ApplyResources(this.nmRightBank, "nmRightBank");
            this.nmRightBank.Max = double.MaxValue;
            this.nmRightBank.Min = double.MinValue;
            this.nmRightBank.Name = "nmRightBank";
            this.nmRightBank.Value = null;
            // 
            // lblRightBank
            // 
            resources.ApplyResources(this.lblRightBank, "lblRightBank");
            this.lblRightBank.Name = "lblRightBank";
            // 
            // nmLeftBank
            // 
            resources.ApplyResources(this.nmLeftBank, "nmLeftBank");
            this.nmLeftBank.Max = double.MaxValue;
            this.nmLeftBank.Min = double.MinValue;
            this.nmLeftBank.Name = "nmLeftBank";
            this.nmLeftBank.Value = null;
            // 
            // lblLeftBank
            // 
            resources.ApplyResources(this.lblLeftBank, "lblLeftBank");
            this.lblLeftBank.Name = "lblLeftBank";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblMinXIntro
            // 
            resources.ApplyResources(this.lblMinXIntro, "lblMinXIntro");
            this.lblMinXIntro.Name = "lblMinXIntro";
            // 
            // lblMaxXIntro
            // 
            resources.ApplyResources(this.lblMaxXIntro, "lblMaxXIntro");
            this.lblMaxXIntro.Name = "lblMaxXIntro";
            // 
            // lblMinX
            // 
            resources.ApplyResources(this.lblMinX, "lblMinX");
            this.lblMinX.Name = "lblMinX";
            // 
            // lblMaxX
            // 
            resources.ApplyResources(this.lblMaxX, "lblMaxX");
            this.lblMaxX.Name = "lblMaxX";
            // 
            // ConvertToOpenChannelDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblMaxX);
            this.Controls.Add(this.lblMinX);
            this.Controls.Add(this.lblMaxXIntro);
            this.Controls.Add(this.lblMinXIntro);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.nmRightBank);
            this.Controls.Add(this.lblRightBank);
            this.Controls.Add(this.nmLeftBank);
            this.Controls.Add(this.lblLeftBank);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ConvertToOpenChannelDialog";
            this.Load += new System.EventHandler(this.ConvertToOpenChannelDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private FOG.Common.FogNumericControl nmRightBank;
        private System.Windows.Forms.Label lblRightBank;
        private FOG.Common.FogNumericControl nmLeftBank;
        private System.Windows.Forms.Label lblLeftBank;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMinXIntro;
        private System.Windows.Forms.Label lblMaxXIntro;
        private System.Windows.Forms.Label lblMinX;
        private System.Windows.Forms.Label lblMaxX;
    }
}
