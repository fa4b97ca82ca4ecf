namespace FOG.Project.HystemExtran7
{
    sealed partial class He7WeirControl
    {
        /// <summary> 
        /// Gibt alle verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung - 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblOpeningHeightUnits;
            System.Windows.Forms.Label lblOperationVelocityUnits;
            System.Windows.Forms.Label lblStartLevelUnits;
            System.Windows.Forms.Label lblCrestWidthUnits;
            System.Windows.Forms.Label lblCrestLevelUnits;
            System.Windows.Forms.Label lblLossCoefficient;
            System.Windows.Forms.Label lblOpeningHeight;
            System.Windows.Forms.Label lblOperationVelocity;
            System.Windows.Forms.Label lblStartLevel;
            System.Windows.Forms.Label lblCrestWidth;
            System.Windows.Forms.Label lblWeirType;
            System.Windows.Forms.Label lblCrestLevel;
            System.Windows.Forms.Label lbSeparationDurationUnit;
            System.Windows.Forms.Label lbSeparationDuration;
            System.Windows.Forms.Label lbEndFlowValueUnit;
            System.Windows.Forms.Label lbEndFlowValue;
            System.Windows.Forms.Label lbBeginFlowValueUnit;
            System.Windows.Forms.Label lbBeginFlowValue;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7WeirControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.tbcWeirData = new System.Windows.Forms.TabControl();
            this.tbpWeir = new System.Windows.Forms.TabPage();
            this.chbMovable = new System.Windows.Forms.CheckBox();
            this.chbNoReturnFlow = new System.Windows.Forms.CheckBox();
            this.nmLossCoefficient = new FOG.Common.FogNumericControl(this.components);
            this.nmOpeningHeight = new FOG.Common.FogNumericControl(this.components);
            this.nmOperationVelocity = new FOG.Common.FogNumericControl(this.components);
            this.nmStartLevel = new FOG.Common.FogNumericControl(this.components);
            this.nmCrestWidth = new FOG.Common.FogNumericControl(this.components);
            this.cmbType = new Common.FOGDomainControl(this.components);
            this.nmCrestLevel = new FOG.Common.FogNumericControl(this.components);
            this.tbpEventBalancing = new System.Windows.Forms.TabPage();
            this.nmSeparationDuration = new FOG.Common.FogNumericControl(this.components);
            this.nmEndFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.nmBeginFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.chbEventIndividual = new System.Windows.Forms.CheckBox();
            this.chbEventBalance = new System.Windows.Forms.CheckBox();
            lblOpeningHeightUnits = new System.Windows.Forms.Label();
            lblOperationVelocityUnits = new System.Windows.Forms.Label();
            lblStartLevelUnits = new System.Windows.Forms.Label();
            lblCrestWidthUnits = new System.Windows.Forms.Label();
            lblCrestLevelUnits = new System.Windows.Forms.Label();
            lblLossCoefficient = new System.Windows.Forms.Label();
            lblOpeningHeight = new System.Windows.Forms.Label();
            lblOperationVelocity = new System.Windows.Forms.Label();
            lblStartLevel = new System.Windows.Forms.Label();
            lblCrestWidth = new System.Windows.Forms.Label();
            lblWeirType = new System.Windows.Forms.Label();
            lblCrestLevel = new System.Windows.Forms.Label();
            lbSeparationDurationUnit = new System.Windows.Forms.Label();
            lbSeparationDuration = new System.Windows.Forms.Label();
            lbEndFlowValueUnit = new System.Windows.Forms.Label();
            lbEndFlowValue = new System.Windows.Forms.Label();
            lbBeginFlowValueUnit = new System.Windows.Forms.Label();
            lbBeginFlowValue = new System.Windows.Forms.Label();
            this.tbcWeirData.SuspendLayout();
            this.tbpWeir.SuspendLayout();
            this.tbpEventBalancing.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOpeningHeightUnits
            // 
            resources.ApplyResources(lblOpeningHeightUnits, "lblOpeningHeightUnits");
            lblOpeningHeightUnits.Name = "lblOpeningHeightUnits";
            // 
            // lblOperationVelocityUnits
            // 
            resources.ApplyResources(lblOperationVelocityUnits, "lblOperationVelocityUnits");
            lblOperationVelocityUnits.Name = "lblOperationVelocityUnits";
            // 
            // lblStartLevelUnits
            // 
            resources.ApplyResources(lblStartLevelUnits, "lblStartLevelUnits");
            lblStartLevelUnits.Name = "lblStartLevelUnits";
            // 
            // lblCrestWidthUnits
            // 
            resources.ApplyResources(lblCrestWidthUnits, "lblCrestWidthUnits");
            lblCrestWidthUnits.Name = "lblCrestWidthUnits";
            // 
            // lblCrestLevelUnits
            // 
            resources.ApplyResources(lblCrestLevelUnits, "lblCrestLevelUnits");
            lblCrestLevelUnits.Name = "lblCrestLevelUnits";
            // 
            // lblLossCoefficient
            // 
            resources.ApplyResources(lblLossCoefficient, "lblLossCoefficient");
            lblLossCoefficient.Name = "lblLossCoefficient";
            // 
            // lblOpeningHeight
            // 
            resources.ApplyResources(lblOpeningHeight, "lblOpeningHeight");
            lblOpeningHeight.Name = "lblOpeningHeight";
            // 
            // lblOperationVelocity
            // 
            resources.ApplyResources(lblOperationVelocity, "lblOperationVelocity");
            lblOperationVelocity.Name = "lblOperationVelocity";
            // 
            // lblStartLevel
            // 
            resources.ApplyResources(lblStartLevel, "lblStartLevel");
            lblStartLevel.Name = "lblStartLevel";
            // 
            // lblCrestWidth
            // 
            resources.ApplyResources(lblCrestWidth, "lblCrestWidth");
            lblCrestWidth.Name = "lblCrestWidth";
            // 
            // lblWeirType
            // 
            resources.ApplyResources(lblWeirType, "lblWeirType");
            lblWeirType.Name = "lblWeirType";
            // 
            // lblCrestLevel
            // 
            resources.ApplyResources(lblCrestLevel, "lblCrestLevel");
            lblCrestLevel.Name = "lblCrestLevel";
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
            // tbcWeirData
            // 
            this.tbcWeirData.Controls.Add(this.tbpWeir);
            this.tbcWeirData.Controls.Add(this.tbpEventBalancing);
            resources.ApplyResources(this.tbcWeirData, "tbcWeirData");
            this.tbcWeirData.Name = "tbcWeirData";
            this.tbcWeirData.SelectedIndex = 0;
            // 
            // tbpWeir
            // 
            this.tbpWeir.Controls.Add(this.chbMovable);
            this.tbpWeir.Controls.Add(this.chbNoReturnFlow);
            this.tbpWeir.Controls.Add(lblOpeningHeightUnits);
            this.tbpWeir.Controls.Add(lblOperationVelocityUnits);
            this.tbpWeir.Controls.Add(lblStartLevelUnits);
            this.tbpWeir.Controls.Add(lblCrestWidthUnits);
            this.tbpWeir.Controls.Add(lblCrestLevelUnits);
            this.tbpWeir.Controls.Add(this.nmLossCoefficient);
            this.tbpWeir.Controls.Add(lblLossCoefficient);
            this.tbpWeir.Controls.Add(this.nmOpeningHeight);
            this.tbpWeir.Controls.Add(lblOpeningHeight);
            this.tbpWeir.Controls.Add(this.nmOperationVelocity);
            this.tbpWeir.Controls.Add(lblOperationVelocity);
            this.tbpWeir.Controls.Add(this.nmStartLevel);
            this.tbpWeir.Controls.Add(lblStartLevel);
            this.tbpWeir.Controls.Add(this.nmCrestWidth);
            this.tbpWeir.Controls.Add(lblCrestWidth);
            this.tbpWeir.Controls.Add(lblWeirType);
            this.tbpWeir.Controls.Add(this.cmbType);
            this.tbpWeir.Controls.Add(this.nmCrestLevel);
            this.tbpWeir.Controls.Add(lblCrestLevel);
            resources.ApplyResources(this.tbpWeir, "tbpWeir");
            this.tbpWeir.Name = "tbpWeir";
            this.tbpWeir.UseVisualStyleBackColor = true;
            // 
            // chbMovable
            // 
            resources.ApplyResources(this.chbMovable, "chbMovable");
            this.chbMovable.Name = "chbMovable";
            this.chbMovable.UseVisualStyleBackColor = true;
            // 
            // chbNoReturnFlow
            // 
            resources.ApplyResources(this.chbNoReturnFlow, "chbNoReturnFlow");
            this.chbNoReturnFlow.Name = "chbNoReturnFlow";
            this.chbNoReturnFlow.UseVisualStyleBackColor = true;
            // 
            // nmLossCoefficient
            // 
            resources.ApplyResources(this.nmLossCoefficient, "nmLossCoefficient");
            this.nmLossCoefficient.Max = ((object)(1000000D));
            this.nmLossCoefficient.Min = ((object)(-1000000D));
            this.nmLossCoefficient.Name = "nmLossCoefficient";
            this.nmLossCoefficient.Precision = -1;
            this.nmLossCoefficient.Value = null;
            // 
            // nmOpeningHeight
            // 
            resources.ApplyResources(this.nmOpeningHeight, "nmOpeningHeight");
            this.nmOpeningHeight.Max = ((object)(1000000D));
            this.nmOpeningHeight.Min = ((object)(-1000000D));
            this.nmOpeningHeight.Name = "nmOpeningHeight";
            this.nmOpeningHeight.Precision = -1;
            this.nmOpeningHeight.Value = null;
            // 
            // nmOperationVelocity
            // 
            resources.ApplyResources(this.nmOperationVelocity, "nmOperationVelocity");
            this.nmOperationVelocity.Max = ((object)(1000000D));
            this.nmOperationVelocity.Min = ((object)(-1000000D));
            this.nmOperationVelocity.Name = "nmOperationVelocity";
            this.nmOperationVelocity.Precision = -1;
            this.nmOperationVelocity.Value = null;
            // 
            // nmStartLevel
            // 
            resources.ApplyResources(this.nmStartLevel, "nmStartLevel");
            this.nmStartLevel.Max = ((object)(1000000D));
            this.nmStartLevel.Min = ((object)(-1000000D));
            this.nmStartLevel.Name = "nmStartLevel";
            this.nmStartLevel.Precision = -1;
            this.nmStartLevel.Value = null;
            // 
            // nmCrestWidth
            // 
            resources.ApplyResources(this.nmCrestWidth, "nmCrestWidth");
            this.nmCrestWidth.Max = ((object)(1000000D));
            this.nmCrestWidth.Min = ((object)(-1000000D));
            this.nmCrestWidth.Name = "nmCrestWidth";
            this.nmCrestWidth.Precision = -1;
            this.nmCrestWidth.Value = null;
            // 
            // cmbType
            // 
            this.cmbType.CanNullValue = false;
            this.cmbType.Domain = null;
            this.cmbType.DomainNamesFilter = null;
            this.cmbType.DomainValuesFilter = null;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.MaxViewNames = 8;
            this.cmbType.Name = "cmbType";
            this.cmbType.SelectedDomainIndex = -1;
            this.cmbType.SelectedDomainName = null;
            this.cmbType.SelectedDomainValue = null;
            // 
            // nmCrestLevel
            // 
            resources.ApplyResources(this.nmCrestLevel, "nmCrestLevel");
            this.nmCrestLevel.Max = ((object)(1000000D));
            this.nmCrestLevel.Min = ((object)(-1000000D));
            this.nmCrestLevel.Name = "nmCrestLevel";
            this.nmCrestLevel.Precision = -1;
            this.nmCrestLevel.Value = null;
            // 
            // tbpEventBalancing
            // 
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
            resources.ApplyResources(this.tbpEventBalancing, "tbpEventBalancing");
            this.tbpEventBalancing.Name = "tbpEventBalancing";
            this.tbpEventBalancing.UseVisualStyleBackColor = true;
            // 
            // nmSeparationDuration
            // 
            resources.ApplyResources(this.nmSeparationDuration, "nmSeparationDuration");
            this.nmSeparationDuration.Max = ((object)(1000000D));
            this.nmSeparationDuration.Min = ((object)(-1000000D));
            this.nmSeparationDuration.Name = "nmSeparationDuration";
            this.nmSeparationDuration.Precision = -1;
            this.nmSeparationDuration.Value = null;
            // 
            // nmEndFlowValue
            // 
            resources.ApplyResources(this.nmEndFlowValue, "nmEndFlowValue");
            this.nmEndFlowValue.Max = ((object)(1000000D));
            this.nmEndFlowValue.Min = ((object)(-1000000D));
            this.nmEndFlowValue.Name = "nmEndFlowValue";
            this.nmEndFlowValue.Precision = -1;
            this.nmEndFlowValue.Value = null;
            // 
            // nmBeginFlowValue
            // 
            resources.ApplyResources(this.nmBeginFlowValue, "nmBeginFlowValue");
            this.nmBeginFlowValue.Max = ((object)(1000000D));
            this.nmBeginFlowValue.Min = ((object)(-1000000D));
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
            // He7WeirControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbcWeirData);
            this.Controls.Add(this.btnDelete);
            this.Name = "He7WeirControl";
            resources.ApplyResources(this, "$this");
            this.tbcWeirData.ResumeLayout(false);
            this.tbpWeir.ResumeLayout(false);
            this.tbpWeir.PerformLayout();
            this.tbpEventBalancing.ResumeLayout(false);
            this.tbpEventBalancing.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.TabControl tbcWeirData;
        private System.Windows.Forms.TabPage tbpWeir;
        private System.Windows.Forms.CheckBox chbMovable;
        private System.Windows.Forms.CheckBox chbNoReturnFlow;
        private Common.FogNumericControl nmLossCoefficient;
        private Common.FogNumericControl nmOpeningHeight;
        private Common.FogNumericControl nmOperationVelocity;
        private Common.FogNumericControl nmStartLevel;
        private Common.FogNumericControl nmCrestWidth;
        private Common.FOGDomainControl cmbType;
        private Common.FogNumericControl nmCrestLevel;
        private System.Windows.Forms.TabPage tbpEventBalancing;
        private Common.FogNumericControl nmSeparationDuration;
        private Common.FogNumericControl nmEndFlowValue;
        private Common.FogNumericControl nmBeginFlowValue;
        private System.Windows.Forms.CheckBox chbEventIndividual;
        private System.Windows.Forms.CheckBox chbEventBalance;
    }
}
