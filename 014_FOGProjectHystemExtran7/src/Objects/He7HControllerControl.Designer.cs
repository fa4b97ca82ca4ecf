namespace FOG.Project.HystemExtran7.Objects
{
    sealed partial class He7HControllerControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnDelete;
        private Common.FogNumericControl nmVariationRate;
        private Common.FogNumericControl nmMaxWaterLevel;
        private System.Windows.Forms.TabPage tpHController;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tbpEventBalancing;
        private Common.FogNumericControl nmSeparationDuration;
        private Common.FogNumericControl nmEndFlowValue;
        private Common.FogNumericControl nmBeginFlowValue;
        private System.Windows.Forms.CheckBox chbEventIndividual;
        private System.Windows.Forms.CheckBox chbEventBalance;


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
            components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblVariationRateUnits;
            System.Windows.Forms.Label lblVariationRate;
            System.Windows.Forms.Label lblMaxWaterLevelToManholeUnits;
            System.Windows.Forms.Label lblMaxWaterLevelToManhole;
            System.Windows.Forms.Label lbSeparationDurationUnit;
            System.Windows.Forms.Label lbSeparationDuration;
            System.Windows.Forms.Label lbEndFlowValueUnit;
            System.Windows.Forms.Label lbEndFlowValue;
            System.Windows.Forms.Label lbBeginFlowValueUnit;
            System.Windows.Forms.Label lbBeginFlowValue;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7HControllerControl));
            this.imageList1 = new System.Windows.Forms.ImageList(components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.nmVariationRate = new FOG.Common.FogNumericControl(components);
            this.nmMaxWaterLevel = new FOG.Common.FogNumericControl(components);
            this.tpHController = new System.Windows.Forms.TabPage();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tbpEventBalancing = new System.Windows.Forms.TabPage();
            this.nmSeparationDuration = new FOG.Common.FogNumericControl(components);
            this.nmEndFlowValue = new FOG.Common.FogNumericControl(components);
            this.nmBeginFlowValue = new FOG.Common.FogNumericControl(components);
            this.chbEventIndividual = new System.Windows.Forms.CheckBox();
            this.chbEventBalance = new System.Windows.Forms.CheckBox();
            lblVariationRateUnits = new System.Windows.Forms.Label();
            lblVariationRate = new System.Windows.Forms.Label();
            lblMaxWaterLevelToManholeUnits = new System.Windows.Forms.Label();
            lblMaxWaterLevelToManhole = new System.Windows.Forms.Label();
            lbSeparationDurationUnit = new System.Windows.Forms.Label();
            lbSeparationDuration = new System.Windows.Forms.Label();
            lbEndFlowValueUnit = new System.Windows.Forms.Label();
            lbEndFlowValue = new System.Windows.Forms.Label();
            lbBeginFlowValueUnit = new System.Windows.Forms.Label();
            lbBeginFlowValue = new System.Windows.Forms.Label();
            this.tpHController.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tbpEventBalancing.SuspendLayout();
            this.SuspendLayout();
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
            // lblMaxWaterLevelToManholeUnits
            // 
            resources.ApplyResources(lblMaxWaterLevelToManholeUnits, "lblMaxWaterLevelToManholeUnits");
            lblMaxWaterLevelToManholeUnits.Name = "lblMaxWaterLevelToManholeUnits";
            // 
            // lblMaxWaterLevelToManhole
            // 
            resources.ApplyResources(lblMaxWaterLevelToManhole, "lblMaxWaterLevelToManhole");
            lblMaxWaterLevelToManhole.Name = "lblMaxWaterLevelToManhole";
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
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            this.imageList1.Images.SetKeyName(1, "edit.png");
            this.imageList1.Images.SetKeyName(2, "delete.png");
            this.imageList1.Images.SetKeyName(3, "select.png");
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ImageList = this.imageList1;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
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
            // nmMaxWaterLevel
            // 
            resources.ApplyResources(this.nmMaxWaterLevel, "nmMaxWaterLevel");
            this.nmMaxWaterLevel.Max = 1000000D;
            this.nmMaxWaterLevel.Min = -1000000D;
            this.nmMaxWaterLevel.Name = "nmMaxWaterLevel";
            this.nmMaxWaterLevel.Precision = -1;
            this.nmMaxWaterLevel.Value = null;
            // 
            // tpHController
            // 
            resources.ApplyResources(this.tpHController, "tpHController");
            this.tpHController.Controls.Add(this.nmVariationRate);
            this.tpHController.Controls.Add(lblMaxWaterLevelToManhole);
            this.tpHController.Controls.Add(lblVariationRateUnits);
            this.tpHController.Controls.Add(this.nmMaxWaterLevel);
            this.tpHController.Controls.Add(lblMaxWaterLevelToManholeUnits);
            this.tpHController.Controls.Add(lblVariationRate);
            this.tpHController.Name = "tpHController";
            this.tpHController.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tpHController);
            this.tabControl.Controls.Add(this.tbpEventBalancing);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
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
            // He7HControllerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnDelete);
            this.Name = "He7HControllerControl";
            this.tpHController.ResumeLayout(false);
            this.tpHController.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tbpEventBalancing.ResumeLayout(false);
            this.tbpEventBalancing.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
