namespace FOG.Project.HystemExtran7
{
    internal sealed partial class He7PumpControl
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
            System.Windows.Forms.Label lblStopLevelUnits;
            System.Windows.Forms.Label lblStartLevelUnits;
            System.Windows.Forms.Label lblControlManholeId;
            System.Windows.Forms.Label lblStopLevel;
            System.Windows.Forms.Label lblPumpingCurve;
            System.Windows.Forms.Label lblPumpType;
            System.Windows.Forms.Label lblStartLevel;
            System.Windows.Forms.Label lbSeparationDurationUnit;
            System.Windows.Forms.Label lbSeparationDuration;
            System.Windows.Forms.Label lbEndFlowValueUnit;
            System.Windows.Forms.Label lbEndFlowValue;
            System.Windows.Forms.Label lbBeginFlowValueUnit;
            System.Windows.Forms.Label lbBeginFlowValue;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7PumpControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.tbcPumpData = new System.Windows.Forms.TabControl();
            this.tbpPump = new System.Windows.Forms.TabPage();
            this.chbInitialStatusOn = new System.Windows.Forms.CheckBox();
            this.btnShowTabularData = new System.Windows.Forms.Button();
            this.btnSelectControlManhole = new System.Windows.Forms.CheckBox();
            this.btnFindControlManhole = new System.Windows.Forms.Button();
            this.txtControlManholeId = new System.Windows.Forms.TextBox();
            this.nmStopLevel = new FOG.Common.FogNumericControl(this.components);
            this.cmbType = new FOG.Common.FOGDomainControl(this.components);
            this.nmStartLevel = new FOG.Common.FogNumericControl(this.components);
            this.tbpEventBalancing = new System.Windows.Forms.TabPage();
            this.nmSeparationDuration = new FOG.Common.FogNumericControl(this.components);
            this.nmEndFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.nmBeginFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.chbEventIndividual = new System.Windows.Forms.CheckBox();
            this.chbEventBalance = new System.Windows.Forms.CheckBox();
            lblStopLevelUnits = new System.Windows.Forms.Label();
            lblStartLevelUnits = new System.Windows.Forms.Label();
            lblControlManholeId = new System.Windows.Forms.Label();
            lblStopLevel = new System.Windows.Forms.Label();
            lblPumpingCurve = new System.Windows.Forms.Label();
            lblPumpType = new System.Windows.Forms.Label();
            lblStartLevel = new System.Windows.Forms.Label();
            lbSeparationDurationUnit = new System.Windows.Forms.Label();
            lbSeparationDuration = new System.Windows.Forms.Label();
            lbEndFlowValueUnit = new System.Windows.Forms.Label();
            lbEndFlowValue = new System.Windows.Forms.Label();
            lbBeginFlowValueUnit = new System.Windows.Forms.Label();
            lbBeginFlowValue = new System.Windows.Forms.Label();
            this.tbcPumpData.SuspendLayout();
            this.tbpPump.SuspendLayout();
            this.tbpEventBalancing.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStopLevelUnits
            // 
            resources.ApplyResources(lblStopLevelUnits, "lblStopLevelUnits");
            lblStopLevelUnits.Name = "lblStopLevelUnits";
            // 
            // lblStartLevelUnits
            // 
            resources.ApplyResources(lblStartLevelUnits, "lblStartLevelUnits");
            lblStartLevelUnits.Name = "lblStartLevelUnits";
            // 
            // lblControlManholeId
            // 
            resources.ApplyResources(lblControlManholeId, "lblControlManholeId");
            lblControlManholeId.Name = "lblControlManholeId";
            // 
            // lblStopLevel
            // 
            resources.ApplyResources(lblStopLevel, "lblStopLevel");
            lblStopLevel.Name = "lblStopLevel";
            // 
            // lblPumpingCurve
            // 
            resources.ApplyResources(lblPumpingCurve, "lblPumpingCurve");
            lblPumpingCurve.Name = "lblPumpingCurve";
            // 
            // lblPumpType
            // 
            resources.ApplyResources(lblPumpType, "lblPumpType");
            lblPumpType.Name = "lblPumpType";
            // 
            // lblStartLevel
            // 
            resources.ApplyResources(lblStartLevel, "lblStartLevel");
            lblStartLevel.Name = "lblStartLevel";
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
            // tbcPumpData
            // 
            resources.ApplyResources(this.tbcPumpData, "tbcPumpData");
            this.tbcPumpData.Controls.Add(this.tbpPump);
            this.tbcPumpData.Controls.Add(this.tbpEventBalancing);
            this.tbcPumpData.Name = "tbcPumpData";
            this.tbcPumpData.SelectedIndex = 0;
            // 
            // tbpPump
            // 
            resources.ApplyResources(this.tbpPump, "tbpPump");
            this.tbpPump.Controls.Add(this.chbInitialStatusOn);
            this.tbpPump.Controls.Add(this.btnShowTabularData);
            this.tbpPump.Controls.Add(lblStopLevelUnits);
            this.tbpPump.Controls.Add(lblStartLevelUnits);
            this.tbpPump.Controls.Add(this.btnSelectControlManhole);
            this.tbpPump.Controls.Add(this.btnFindControlManhole);
            this.tbpPump.Controls.Add(lblControlManholeId);
            this.tbpPump.Controls.Add(this.txtControlManholeId);
            this.tbpPump.Controls.Add(this.nmStopLevel);
            this.tbpPump.Controls.Add(lblStopLevel);
            this.tbpPump.Controls.Add(lblPumpingCurve);
            this.tbpPump.Controls.Add(lblPumpType);
            this.tbpPump.Controls.Add(this.cmbType);
            this.tbpPump.Controls.Add(this.nmStartLevel);
            this.tbpPump.Controls.Add(lblStartLevel);
            this.tbpPump.Name = "tbpPump";
            this.tbpPump.UseVisualStyleBackColor = true;
            // 
            // chbInitialStatusOn
            // 
            resources.ApplyResources(this.chbInitialStatusOn, "chbInitialStatusOn");
            this.chbInitialStatusOn.Name = "chbInitialStatusOn";
            this.chbInitialStatusOn.UseVisualStyleBackColor = true;
            // 
            // btnShowTabularData
            // 
            resources.ApplyResources(this.btnShowTabularData, "btnShowTabularData");
            this.btnShowTabularData.ImageList = this.imageList1;
            this.btnShowTabularData.Name = "btnShowTabularData";
            this.btnShowTabularData.UseVisualStyleBackColor = true;
            this.btnShowTabularData.Click += new System.EventHandler(this.btnShowTabularData_Click);
            // 
            // btnSelectControlManhole
            // 
            resources.ApplyResources(this.btnSelectControlManhole, "btnSelectControlManhole");
            this.btnSelectControlManhole.ImageList = this.imageList1;
            this.btnSelectControlManhole.Name = "btnSelectControlManhole";
            this.btnSelectControlManhole.UseVisualStyleBackColor = true;
            // 
            // btnFindControlManhole
            // 
            resources.ApplyResources(this.btnFindControlManhole, "btnFindControlManhole");
            this.btnFindControlManhole.ImageList = this.imageList1;
            this.btnFindControlManhole.Name = "btnFindControlManhole";
            this.btnFindControlManhole.UseVisualStyleBackColor = true;
            // 
            // txtControlManholeId
            // 
            resources.ApplyResources(this.txtControlManholeId, "txtControlManholeId");
            this.txtControlManholeId.Name = "txtControlManholeId";
            // 
            // nmStopLevel
            // 
            resources.ApplyResources(this.nmStopLevel, "nmStopLevel");
            this.nmStopLevel.Max = 1000000D;
            this.nmStopLevel.Min = -1000000D;
            this.nmStopLevel.Name = "nmStopLevel";
            this.nmStopLevel.Precision = -1;
            this.nmStopLevel.Value = null;
            // 
            // cmbType
            // 
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.CanNullValue = false;
            this.cmbType.Domain = null;
            this.cmbType.DomainNamesFilter = null;
            this.cmbType.DomainValuesFilter = null;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.MaxViewNames = 8;
            this.cmbType.Name = "cmbType";
            this.cmbType.SelectedDomainIndex = -1;
            this.cmbType.SelectedDomainName = null;
            this.cmbType.SelectedDomainValue = null;
            // 
            // nmStartLevel
            // 
            resources.ApplyResources(this.nmStartLevel, "nmStartLevel");
            this.nmStartLevel.Max = 1000000D;
            this.nmStartLevel.Min = -1000000D;
            this.nmStartLevel.Name = "nmStartLevel";
            this.nmStartLevel.Precision = -1;
            this.nmStartLevel.Value = null;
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
            // He7PumpControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbcPumpData);
            this.Controls.Add(this.btnDelete);
            this.Name = "He7PumpControl";
            this.tbcPumpData.ResumeLayout(false);
            this.tbpPump.ResumeLayout(false);
            this.tbpPump.PerformLayout();
            this.tbpEventBalancing.ResumeLayout(false);
            this.tbpEventBalancing.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.TabControl tbcPumpData;
        private System.Windows.Forms.TabPage tbpPump;
        private System.Windows.Forms.TabPage tbpEventBalancing;
        private System.Windows.Forms.CheckBox chbInitialStatusOn;
        private System.Windows.Forms.Button btnShowTabularData;
        private System.Windows.Forms.CheckBox btnSelectControlManhole;
        private System.Windows.Forms.Button btnFindControlManhole;
        private System.Windows.Forms.TextBox txtControlManholeId;
        private FOG.Common.FogNumericControl nmStopLevel;
        private FOG.Common.FOGDomainControl cmbType;
        private FOG.Common.FogNumericControl nmStartLevel;
        private FOG.Common.FogNumericControl nmSeparationDuration;
        private FOG.Common.FogNumericControl nmEndFlowValue;
        private FOG.Common.FogNumericControl nmBeginFlowValue;
        private System.Windows.Forms.CheckBox chbEventIndividual;
        private System.Windows.Forms.CheckBox chbEventBalance;
    }
}
