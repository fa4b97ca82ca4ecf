namespace Fog.Extension.TimeManagement
{
  partial class TimeManagementSettingDialog
  {
    System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeManagementSettingDialog));
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.txtDemonstationUpdateTime = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.txtDemoStep = new System.Windows.Forms.TextBox();
      this.cmbDemoStepUnits = new FOG.Common.FOGKeyValueCombobox();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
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
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // txtDemonstationUpdateTime
      // 
      resources.ApplyResources(this.txtDemonstationUpdateTime, "txtDemonstationUpdateTime");
      this.txtDemonstationUpdateTime.Name = "txtDemonstationUpdateTime";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // txtDemoStep
      // 
      resources.ApplyResources(this.txtDemoStep, "txtDemoStep");
      this.txtDemoStep.Name = "txtDemoStep";
      // 
      // cmbDemoStepUnits
      // 
      this.cmbDemoStepUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbDemoStepUnits.FormattingEnabled = true;
      resources.ApplyResources(this.cmbDemoStepUnits, "cmbDemoStepUnits");
      this.cmbDemoStepUnits.Name = "cmbDemoStepUnits";
      // 
      // TimeManagementSettingDialog
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.cmbDemoStepUnits);
      this.Controls.Add(this.txtDemoStep);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.txtDemonstationUpdateTime);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.label2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "TimeManagementSettingDialog";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    System.Windows.Forms.Button btnOK;
    System.Windows.Forms.Button btnCancel;
    System.Windows.Forms.Label label1;
    System.Windows.Forms.TextBox txtDemonstationUpdateTime;
    System.Windows.Forms.Label label2;
    System.Windows.Forms.Label label3;
    System.Windows.Forms.Label label4;
    System.Windows.Forms.TextBox txtDemoStep;
    FOG.Common.FOGKeyValueCombobox cmbDemoStepUnits;
  }
}
