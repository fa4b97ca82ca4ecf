namespace Fog.Extension.TimeManagement
{
  partial class TimeManagementForm
  {
    System.ComponentModel.IContainer components;

    void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeManagementForm));
      this.txtStepCount = new System.Windows.Forms.TextBox();
      this.txtLastStep = new System.Windows.Forms.TextBox();
      this.txtCurrentStep = new System.Windows.Forms.TextBox();
      this.txtFirstStep = new System.Windows.Forms.TextBox();
      this.lblStepCount = new System.Windows.Forms.Label();
      this.lblLastStep = new System.Windows.Forms.Label();
      this.lblCurrentStep = new System.Windows.Forms.Label();
      this.lblFirstStep = new System.Windows.Forms.Label();
      this.chbFirstStep = new FOG.Common.FOGHostControl();
      this.chbPreviousStep = new FOG.Common.FOGHostControl();
      this.chbStart = new FOG.Common.FOGHostControl();
      this.chbPause = new FOG.Common.FOGHostControl();
      this.chbStop = new FOG.Common.FOGHostControl();
      this.chbNextStep = new FOG.Common.FOGHostControl();
      this.chbLastStep = new FOG.Common.FOGHostControl();
      this.SuspendLayout();
      // 
      // txtStepCount
      // 
      resources.ApplyResources(this.txtStepCount, "txtStepCount");
      this.txtStepCount.Name = "txtStepCount";
      // 
      // txtLastStep
      // 
      resources.ApplyResources(this.txtLastStep, "txtLastStep");
      this.txtLastStep.Name = "txtLastStep";
      // 
      // txtCurrentStep
      // 
      resources.ApplyResources(this.txtCurrentStep, "txtCurrentStep");
      this.txtCurrentStep.Name = "txtCurrentStep";
      // 
      // txtFirstStep
      // 
      resources.ApplyResources(this.txtFirstStep, "txtFirstStep");
      this.txtFirstStep.Name = "txtFirstStep";
      // 
      // lblStepCount
      // 
      resources.ApplyResources(this.lblStepCount, "lblStepCount");
      this.lblStepCount.Name = "lblStepCount";
      // 
      // lblLastStep
      // 
      resources.ApplyResources(this.lblLastStep, "lblLastStep");
      this.lblLastStep.Name = "lblLastStep";
      // 
      // lblCurrentStep
      // 
      resources.ApplyResources(this.lblCurrentStep, "lblCurrentStep");
      this.lblCurrentStep.Name = "lblCurrentStep";
      // 
      // lblFirstStep
      // 
      resources.ApplyResources(this.lblFirstStep, "lblFirstStep");
      this.lblFirstStep.Name = "lblFirstStep";
      // 
      // chbFirstStep
      // 
      resources.ApplyResources(this.chbFirstStep, "chbFirstStep");
      this.chbFirstStep.Name = "chbFirstStep";
      this.chbFirstStep.UseVisualStyleBackColor = true;
      // 
      // chbPreviousStep
      // 
      resources.ApplyResources(this.chbPreviousStep, "chbPreviousStep");
      this.chbPreviousStep.Name = "chbPreviousStep";
      this.chbPreviousStep.UseVisualStyleBackColor = true;
      // 
      // chbStart
      // 
      resources.ApplyResources(this.chbStart, "chbStart");
      this.chbStart.Name = "chbStart";
      this.chbStart.UseVisualStyleBackColor = true;
      // 
      // chbPause
      // 
      resources.ApplyResources(this.chbPause, "chbPause");
      this.chbPause.Name = "chbPause";
      this.chbPause.UseVisualStyleBackColor = true;
      // 
      // chbStop
      // 
      resources.ApplyResources(this.chbStop, "chbStop");
      this.chbStop.Name = "chbStop";
      this.chbStop.UseVisualStyleBackColor = true;
      // 
      // chbNextStep
      // 
      resources.ApplyResources(this.chbNextStep, "chbNextStep");
      this.chbNextStep.Name = "chbNextStep";
      this.chbNextStep.UseVisualStyleBackColor = true;
      // 
      // chbLastStep
      // 
      resources.ApplyResources(this.chbLastStep, "chbLastStep");
      this.chbLastStep.Name = "chbLastStep";
      this.chbLastStep.UseVisualStyleBackColor = true;
      // 
      // TimeManagementForm
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.chbFirstStep);
      this.Controls.Add(this.chbPreviousStep);
      this.Controls.Add(this.chbStart);
      this.Controls.Add(this.chbPause);
      this.Controls.Add(this.chbStop);
      this.Controls.Add(this.chbNextStep);
      this.Controls.Add(this.chbLastStep);
      this.Controls.Add(this.lblFirstStep);
      this.Controls.Add(this.txtFirstStep);
      this.Controls.Add(this.lblCurrentStep);
      this.Controls.Add(this.txtCurrentStep);
      this.Controls.Add(this.lblLastStep);
      this.Controls.Add(this.txtLastStep);
      this.Controls.Add(this.lblStepCount);
      this.Controls.Add(this.txtStepCount);
      this.Name = "TimeManagementForm";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    System.Windows.Forms.Label lblCurrentStep;
    System.Windows.Forms.Label lblFirstStep;
    System.Windows.Forms.Label lblStepCount;
    System.Windows.Forms.Label lblLastStep;
    FOG.Common.FOGHostControl chbFirstStep;
    FOG.Common.FOGHostControl chbPreviousStep;
    FOG.Common.FOGHostControl chbStart;
    FOG.Common.FOGHostControl chbPause;
    FOG.Common.FOGHostControl chbStop;
    FOG.Common.FOGHostControl chbNextStep;
    FOG.Common.FOGHostControl chbLastStep;
    System.Windows.Forms.TextBox txtStepCount;
    System.Windows.Forms.TextBox txtLastStep;
    System.Windows.Forms.TextBox txtCurrentStep;
    System.Windows.Forms.TextBox txtFirstStep;
  }
}
