using FOG.Common;
namespace FOG.Project.HystemExtran7.Objects
{
    sealed partial class He7QControllerControl
    {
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
            System.Windows.Forms.Label lblMaxReturnFlowUnits;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7QControllerControl));
            System.Windows.Forms.Label lblMaxFlowUnits;
            System.Windows.Forms.Label lblMaxReturnFlow;
            System.Windows.Forms.Label lblMaxFlow;
            System.Windows.Forms.Label lblVariationRateUnits;
            System.Windows.Forms.Label lblVariationRate;
            System.Windows.Forms.Label lbSeparationDurationUnit;
            System.Windows.Forms.Label lbSeparationDuration;
            System.Windows.Forms.Label lbEndFlowValueUnit;
            System.Windows.Forms.Label lbEndFlowValue;
            System.Windows.Forms.Label lbBeginFlowValueUnit;
            System.Windows.Forms.Label lbBeginFlowValue;
            this.nmMaxReturnFlow = new FOG.Common.FogNumericControl(this.components);
            this.nmMaxFlow = new FOG.Common.FogNumericControl(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.nmVariationRate = new FOG.Common.FogNumericControl(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpController = new System.Windows.Forms.TabPage();
            this.chkMaxReturnFlowEqualsMaxFlow = new System.Windows.Forms.CheckBox();
            this.pnlMaxReturnFlow = new System.Windows.Forms.Panel();
            this.tbpEventBalancing = new System.Windows.Forms.TabPage();
            this.nmSeparationDuration = new FOG.Common.FogNumericControl(this.components);
            this.nmEndFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.nmBeginFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.chbEventIndividual = new System.Windows.Forms.CheckBox();
            this.chbEventBalance = new System.Windows.Forms.CheckBox();
            lblMaxReturnFlowUnits = new System.Windows.Forms.Label();
            lblMaxFlowUnits = new System.Windows.Forms.Label();
            lblMaxReturnFlow = new System.Windows.Forms.Label();
            lblMaxFlow = new System.Windows.Forms.Label();
            lblVariationRateUnits = new System.Windows.Forms.Label();
            lblVariationRate = new System.Windows.Forms.Label();
            lbSeparationDurationUnit = new System.Windows.Forms.Label();
            lbSeparationDuration = new System.Windows.Forms.Label();
            lbEndFlowValueUnit = new System.Windows.Forms.Label();
            lbEndFlowValue = new System.Windows.Forms.Label();
            lbBeginFlowValueUnit = new System.Windows.Forms.Label();
            lbBeginFlowValue = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tpController.SuspendLayout();
            this.pnlMaxReturnFlow.SuspendLayout();
            this.tbpEventBalancing.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMaxReturnFlowUnits
            // 
            resources.ApplyResources(lblMaxReturnFlowUnits, "lblMaxReturnFlowUnits");
            lblMaxReturnFlowUnits.Name = "lblMaxReturnFlowUnits";
            // 
            // lblMaxFlowUnits
            // 
            resources.ApplyResources(lblMaxFlowUnits, "lblMaxFlowUnits");
            lblMaxFlowUnits.Name = "lblMaxFlowUnits";
            // 
            // lblMaxReturnFlow
            // 
            resources.ApplyResources(lblMaxReturnFlow, "lblMaxReturnFlow");
            lblMaxReturnFlow.Name = "lblMaxReturnFlow";
            // 
            // lblMaxFlow
            // 
            resources.ApplyResources(lblMaxFlow, "lblMaxFlow");
            lblMaxFlow.Name = "lblMaxFlow";
            // 
            // lblVariationRateUnits
            // 
            resources.ApplyResources(lblVariationRateUnits, "lblVariationRateUnits");
            lblVariationRateUnits.Name = "lblVariationRateUnits";
            // 
            // lblVariationRate
            // 
            resources.ApplyResources(lblVariationRate, "lblVariationRate");
            lblVariationRate.Name = "lblVariationRate";
            // 
            // lbSeparationDurationUnit
            // 
            resources.ApplyResources(lbSeparationDurationUnit, "lbSeparationDurationUnit");
            lbSeparationDurationUnit.Name = "lbSeparationDurationUnit";
            // 
            // lbSeparationDuration
            // 
            resources.ApplyResources(lbSeparationDuration, "lbSeparationDuration");
            lbSeparationDuration.Name = "lbSeparationDuration";
            // 
            // lbEndFlowValueUnit
            // 
            resources.ApplyResources(lbEndFlowValueUnit, "lbEndFlowValueUnit");
            lbEndFlowValueUnit.Name = "lbEndFlowValueUnit";
            // 
            // lbEndFlowValue
            // 
            resources.ApplyResources(lbEndFlowValue, "lbEndFlowValue");
            lbEndFlowValue.Name = "lbEndFlowValue";
            // 
            // lbBeginFlowValueUnit
            // 
            resources.ApplyResources(lbBeginFlowValueUnit, "lbBeginFlowValueUnit");
            lbBeginFlowValueUnit.Name = "lbBeginFlowValueUnit";
            // 
            // lbBeginFlowValue
            // 
            resources.ApplyResources(lbBeginFlowValue, "lbBeginFlowValue");
            lbBeginFlowValue.Name = "lbBeginFlowValue";
            // 
            // nmMaxReturnFlow
            // 
            resources.ApplyResources(this.nmMaxReturnFlow, "nmMaxReturnFlow");
            this.nmMaxReturnFlow.Max = 1000000D;
            this.nmMaxReturnFlow.Min = -1000000D;
            this.nmMaxReturnFlow.Name = "nmMaxReturnFlow";
            this.nmMaxReturnFlow.Precision = -1;
            this.nmMaxReturnFlow.Value = null;
            // 
            // nmMaxFlow
            // 
            resources.ApplyResources(this.nmMaxFlow, "nmMaxFlow");
            this.nmMaxFlow.Max = 1000000D;
            this.nmMaxFlow.Min = -1000000D;
            this.nmMaxFlow.Name = "nmMaxFlow";
            this.nmMaxFlow.Precision = -1;
            this.nmMaxFlow.Value = null;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            this.imageList1.Images.SetKeyName(1, "edit.png");
            this.imageList1.Images.SetKeyName(2, "delete.png");
            this.imageList1.Images.SetKeyName(3, "select.png");
            // 
            // nmVariationRate
            // 
            resources.ApplyResources(this.nmVariationRate, "nmVariationRate");
            this.nmVariationRate.Max = 1000000D;
            this.nmVariationRate.Min = -1000000D;
            this.nmVariationRate.Name = "nmVariationRate";
            this.nmVariationRate.Precision = -1;
            this.nmVariationRate.Value = null;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ImageList = this.imageList1;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tpController);
            this.tabControl.Controls.Add(this.tbpEventBalancing);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tpController
            // 
            resources.ApplyResources(this.tpController, "tpController");
            this.tpController.Controls.Add(this.chkMaxReturnFlowEqualsMaxFlow);
            this.tpController.Controls.Add(this.pnlMaxReturnFlow);
            this.tpController.Controls.Add(lblMaxFlow);
            this.tpController.Controls.Add(this.nmMaxFlow);
            this.tpController.Controls.Add(lblVariationRateUnits);
            this.tpController.Controls.Add(this.nmVariationRate);
            this.tpController.Controls.Add(lblVariationRate);
            this.tpController.Controls.Add(lblMaxFlowUnits);
            this.tpController.Name = "tpController";
            this.tpController.UseVisualStyleBackColor = true;
            // 
            // chkMaxReturnFlowEqualsMaxFlow
            // 
            resources.ApplyResources(this.chkMaxReturnFlowEqualsMaxFlow, "chkMaxReturnFlowEqualsMaxFlow");
            this.chkMaxReturnFlowEqualsMaxFlow.Name = "chkMaxReturnFlowEqualsMaxFlow";
            this.chkMaxReturnFlowEqualsMaxFlow.UseVisualStyleBackColor = true;
            // 
            // pnlMaxReturnFlow
            // 
            resources.ApplyResources(this.pnlMaxReturnFlow, "pnlMaxReturnFlow");
            this.pnlMaxReturnFlow.Controls.Add(this.nmMaxReturnFlow);
            this.pnlMaxReturnFlow.Controls.Add(lblMaxReturnFlowUnits);
            this.pnlMaxReturnFlow.Controls.Add(lblMaxReturnFlow);
            this.pnlMaxReturnFlow.Name = "pnlMaxReturnFlow";
            // 
            // tbpEventBalancing
            // 
            resources.ApplyResources(this.tbpEventBalancing, "tbpEventBalancing");
            this.tbpEventBalancing.Controls.Add(lbSeparationDurationUnit);
            this.tbpEventBalancing.Controls.Add(this.nmSeparationDuration);
            this.tbpEventBalancing.Controls.Add(lbSeparationDuration);
            this.tbpEventBalancing.Controls.Add(lbEndFlowValueUnit);
            this.tbpEventBalancing.Controls.Add(this.nmEndFlowValue);
            this.tbpEventBalancing.Controls.Add(lbEndFlowValue);
            this.tbpEventBalancing.Controls.Add(lbBeginFlowValueUnit);
            this.tbpEventBalancing.Controls.Add(this.nmBeginFlowValue);
            this.tbpEventBalancing.Controls.Add(lbBeginFlowValue);
            this.tbpEventBalancing.Controls.Add(this.chbEventIndividual);
            this.tbpEventBalancing.Controls.Add(this.chbEventBalance);
            this.tbpEventBalancing.Name = "tbpEventBalancing";
            this.tbpEventBalancing.UseVisualStyleBackColor = true;
            // 
            // nmSeparationDuration
            // 
            resources.ApplyResources(this.nmSeparationDuration, "nmSeparationDuration");
            this.nmSeparationDuration.Max = 1000000D;
            this.nmSeparationDuration.Min = -1000000D;
            this.nmSeparationDuration.Name = "nmSeparationDuration";
            this.nmSeparationDuration.Precision = -1;
            this.nmSeparationDuration.Value = null;
            // 
            // nmEndFlowValue
            // 
            resources.ApplyResources(this.nmEndFlowValue, "nmEndFlowValue");
            this.nmEndFlowValue.Max = 1000000D;
            this.nmEndFlowValue.Min = -1000000D;
            this.nmEndFlowValue.Name = "nmEndFlowValue";
            this.nmEndFlowValue.Precision = -1;
            this.nmEndFlowValue.Value = null;
            // 
            // nmBeginFlowValue
            // 
            resources.ApplyResources(this.nmBeginFlowValue, "nmBeginFlowValue");
            this.nmBeginFlowValue.Max = 1000000D;
            this.nmBeginFlowValue.Min = -1000000D;
            this.nmBeginFlowValue.Name = "nmBeginFlowValue";
            this.nmBeginFlowValue.Precision = -1;
            this.nmBeginFlowValue.Value = null;
            // 
            // chbEventIndividual
            // 
            resources.ApplyResources(this.chbEventIndividual, "chbEventIndividual");
            this.chbEventIndividual.Name = "chbEventIndividual";
            this.chbEventIndividual.UseVisualStyleBackColor = true;
            // 
            // chbEventBalance
            // 
            resources.ApplyResources(this.chbEventBalance, "chbEventBalance");
            this.chbEventBalance.Name = "chbEventBalance";
            this.chbEventBalance.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnDelete);
            this.Name = "He7QControllerControl";
            this.tabControl.ResumeLayout(false);
            this.tpController.ResumeLayout(false);
            this.tpController.PerformLayout();
            this.pnlMaxReturnFlow.ResumeLayout(false);
            this.pnlMaxReturnFlow.PerformLayout();
            this.tbpEventBalancing.ResumeLayout(false);
            this.tbpEventBalancing.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private FogNumericControl nmMaxReturnFlow;
        private FogNumericControl nmMaxFlow;
        private System.Windows.Forms.ImageList imageList1;
        private FogNumericControl nmVariationRate;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpController;
        private System.Windows.Forms.TabPage tbpEventBalancing;
        private FogNumericControl nmSeparationDuration;
        private FogNumericControl nmEndFlowValue;
        private FogNumericControl nmBeginFlowValue;
        private System.Windows.Forms.CheckBox chbEventIndividual;
        private System.Windows.Forms.CheckBox chbEventBalance;
        private System.Windows.Forms.Panel pnlMaxReturnFlow;
        private System.Windows.Forms.CheckBox chkMaxReturnFlowEqualsMaxFlow;
    }
}
