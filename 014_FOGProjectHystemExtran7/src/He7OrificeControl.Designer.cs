using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;
using System;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7OrificeControl : FogObjectControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnDelete;
        private FOG.Common.FOGDomainControl cmbType;
        private FOG.Common.FogNumericControl nmCoefficient;
        private FOG.Common.FogNumericControl nmBottomLine;
        private System.Windows.Forms.TabControl tbcOrificeData;
        private System.Windows.Forms.TabPage tbpOrifice;
        private System.Windows.Forms.TabPage tbpCrossSection;
        private System.Windows.Forms.CheckBox chbNoReturnFlow;
        private FOG.Common.FogNumericControl nmTimeToOpenClose;
        private FOG.Common.FOGDomainControl cmbCrossSectionType;
        private FOG.Common.FogNumericControl nmCrossSectionWidth;
        private FOG.Common.FogNumericControl nmCrossSectionHeight;
        private System.Windows.Forms.TabPage tbpEventBalancing;
        private System.Windows.Forms.CheckBox chbEventBalance;
        private System.Windows.Forms.CheckBox chbEventIndividual;
        private FOG.Common.FogNumericControl nmSeparationDuration;
        private FOG.Common.FogNumericControl nmEndFlowValue;
        private FOG.Common.FogNumericControl nmBeginFlowValue;

        public He7OrificeControl()
        {
            this.InitializeComponent();
        }

        public He7OrificeControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory) : this()
        {
            this.InitializeControlBindingToElement(objectGroupFactory, groupName);

            this.AddControlStrategy(new FogDataControlStrategy("Type", FogObjectPropertyType.Integer, this.cmbType));
            this.AddControlStrategy(new FogDataControlStrategy("Coefficient", FogObjectPropertyType.Double, this.nmCoefficient));
            this.AddControlStrategy(new FogDataControlStrategy("BottomLine", FogObjectPropertyType.Double, this.nmBottomLine));
            this.AddControlStrategy(new FogDataControlStrategy("NoReturnFlow", FogObjectPropertyType.Boolean, this.chbNoReturnFlow));
            this.AddControlStrategy(new FogDataControlStrategy("TimeToOpenClose", FogObjectPropertyType.Double, this.nmTimeToOpenClose));
            this.AddControlStrategy(new FogDataControlStrategy("CrossSectionType", FogObjectPropertyType.Integer, this.cmbCrossSectionType));
            this.AddControlStrategy(new FogDataControlStrategy("CrossSectionHeight", FogObjectPropertyType.Double, this.nmCrossSectionHeight));
            this.AddControlStrategy(new FogDataControlStrategy("CrossSectionWidth", FogObjectPropertyType.Double, this.nmCrossSectionWidth));
            this.AddControlStrategy(new FogDataControlStrategy("EventBalance", FogObjectPropertyType.Boolean, this.chbEventBalance));
            this.AddControlStrategy(new FogDataControlStrategy("EventIndividual", FogObjectPropertyType.Boolean, this.chbEventIndividual));
            this.AddControlStrategy(new FogDataControlStrategy("EventLimitValueBegin", FogObjectPropertyType.Double, this.nmBeginFlowValue));
            this.AddControlStrategy(new FogDataControlStrategy("EventLimitValueEnd", FogObjectPropertyType.Double, this.nmEndFlowValue));
            this.AddControlStrategy(new FogDataControlStrategy("EventSeparationDuration", FogObjectPropertyType.Double, this.nmSeparationDuration));

            this.m_controlStrategyCollection.DeleteControl.Control = this.btnDelete;

            if (fogObject == null)
            {
                this.btnDelete.Enabled = false;
                this.btnDelete.Visible = false;
            }

            this.Init(fogObject);
        }

        public override void ApplyValueToControl(string name, object value)
        {
            if (name == "CrossSectionType")
            {
                this.nmCrossSectionWidth.Enabled = value.ToEnum<OrificeCrossSectionType>(OrificeCrossSectionType.Rectangular) == OrificeCrossSectionType.Rectangular;
            }
            else if (name == "CrossSectionHeight" || name == "CrossSectionWidth")
            {
                if (!value.IsNull())
                {
                    value = Convert.ToDouble(value) * 1000;
                }
            }
            else if (name == "EventBalance")
            {
                var eventBalance = value.ToBoolean(false);
                this.chbEventIndividual.Enabled = eventBalance;
                this.nmBeginFlowValue.Enabled = eventBalance && this.chbEventIndividual.Checked;
                this.nmEndFlowValue.Enabled = eventBalance && this.chbEventIndividual.Checked;
                this.nmSeparationDuration.Enabled = eventBalance && this.chbEventIndividual.Checked;
            }
            else if (name == "EventIndividual")
            {
                var eventIndividual = value.ToBoolean(false);
                this.nmBeginFlowValue.Enabled = eventIndividual;
                this.nmEndFlowValue.Enabled = eventIndividual;
                this.nmSeparationDuration.Enabled = eventIndividual;
            }

            base.ApplyValueToControl(name, value);
        }

        public override object GetValue(string name)
        {
            if (name == "CrossSectionHeight" || name == "CrossSectionWidth")
            {
                var value = base.GetValue(name);
                if (!value.IsNull())
                {
                    return Convert.ToDouble(value) / 1000;
                }
            }

            return base.GetValue(name);
        }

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
            System.Windows.Forms.Label lblOrificeType;
            System.Windows.Forms.Label lblLossCoefficient;
            System.Windows.Forms.Label lblBottomLine;
            System.Windows.Forms.Label lblBottomLineUnits;
            System.Windows.Forms.Label lblTimeToOpenClose;
            System.Windows.Forms.Label lblTimtToOpenCloseUnits;
            System.Windows.Forms.Label lblCrossSectionType;
            System.Windows.Forms.Label lblCrossSectionWidthUnits;
            System.Windows.Forms.Label lblCrossSectionHeightUnits;
            System.Windows.Forms.Label lblCrossSectionWidth;
            System.Windows.Forms.Label lblCrossSectionHeight;
            System.Windows.Forms.Label lbBeginFlowValueUnit;
            System.Windows.Forms.Label lbBeginFlowValue;
            System.Windows.Forms.Label lbEndFlowValueUnit;
            System.Windows.Forms.Label lbEndFlowValue;
            System.Windows.Forms.Label lbSeparationDurationUnit;
            System.Windows.Forms.Label lbSeparationDuration;
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(He7OrificeControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.cmbType = new FOG.Common.FOGDomainControl(this.components);
            this.nmCoefficient = new FOG.Common.FogNumericControl(this.components);
            this.nmBottomLine = new FOG.Common.FogNumericControl(this.components);
            this.tbcOrificeData = new System.Windows.Forms.TabControl();
            this.tbpOrifice = new System.Windows.Forms.TabPage();
            this.chbNoReturnFlow = new System.Windows.Forms.CheckBox();
            this.nmTimeToOpenClose = new FOG.Common.FogNumericControl(this.components);
            this.tbpCrossSection = new System.Windows.Forms.TabPage();
            this.cmbCrossSectionType = new FOG.Common.FOGDomainControl(this.components);
            this.nmCrossSectionWidth = new FOG.Common.FogNumericControl(this.components);
            this.nmCrossSectionHeight = new FOG.Common.FogNumericControl(this.components);
            this.tbpEventBalancing = new System.Windows.Forms.TabPage();
            this.nmSeparationDuration = new FOG.Common.FogNumericControl(this.components);
            this.nmEndFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.nmBeginFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.chbEventIndividual = new System.Windows.Forms.CheckBox();
            this.chbEventBalance = new System.Windows.Forms.CheckBox();
            lblOrificeType = new System.Windows.Forms.Label();
            lblLossCoefficient = new System.Windows.Forms.Label();
            lblBottomLine = new System.Windows.Forms.Label();
            lblBottomLineUnits = new System.Windows.Forms.Label();
            lblTimeToOpenClose = new System.Windows.Forms.Label();
            lblTimtToOpenCloseUnits = new System.Windows.Forms.Label();
            lblCrossSectionType = new System.Windows.Forms.Label();
            lblCrossSectionWidthUnits = new System.Windows.Forms.Label();
            lblCrossSectionHeightUnits = new System.Windows.Forms.Label();
            lblCrossSectionWidth = new System.Windows.Forms.Label();
            lblCrossSectionHeight = new System.Windows.Forms.Label();
            lbBeginFlowValueUnit = new System.Windows.Forms.Label();
            lbBeginFlowValue = new System.Windows.Forms.Label();
            lbEndFlowValueUnit = new System.Windows.Forms.Label();
            lbEndFlowValue = new System.Windows.Forms.Label();
            lbSeparationDurationUnit = new System.Windows.Forms.Label();
            lbSeparationDuration = new System.Windows.Forms.Label();
            this.tbcOrificeData.SuspendLayout();
            this.tbpOrifice.SuspendLayout();
            this.tbpCrossSection.SuspendLayout();
            this.tbpEventBalancing.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOrificeType
            // 
            resources.ApplyResources(lblOrificeType, "lblOrificeType");
            lblOrificeType.Name = "lblOrificeType";
            // 
            // lblLossCoefficient
            // 
            resources.ApplyResources(lblLossCoefficient, "lblLossCoefficient");
            lblLossCoefficient.Name = "lblLossCoefficient";
            // 
            // lblBottomLine
            // 
            resources.ApplyResources(lblBottomLine, "lblBottomLine");
            lblBottomLine.Name = "lblBottomLine";
            // 
            // lblBottomLineUnits
            // 
            resources.ApplyResources(lblBottomLineUnits, "lblBottomLineUnits");
            lblBottomLineUnits.Name = "lblBottomLineUnits";
            // 
            // lblTimeToOpenClose
            // 
            resources.ApplyResources(lblTimeToOpenClose, "lblTimeToOpenClose");
            lblTimeToOpenClose.Name = "lblTimeToOpenClose";
            // 
            // lblTimeToOpenCloseUnits
            // 
            resources.ApplyResources(lblTimtToOpenCloseUnits, "lblTimeToOpenCloseUnits");
            lblTimtToOpenCloseUnits.Name = "lblTimeToOpenCloseUnits";
            // 
            // lblCrossSectionType
            // 
            resources.ApplyResources(lblCrossSectionType, "lblCrossSectionType");
            lblCrossSectionType.Name = "lblCrossSectionType";
            // 
            // lblCrossSectionWidthUnits
            // 
            resources.ApplyResources(lblCrossSectionWidthUnits, "lblCrossSectionWidthUnits");
            lblCrossSectionWidthUnits.Name = "lblCrossSectionWidthUnits";
            // 
            // lblCrossSectionHeightUnits
            // 
            resources.ApplyResources(lblCrossSectionHeightUnits, "lblCrossSectionHeightUnits");
            lblCrossSectionHeightUnits.Name = "lblCrossSectionHeightUnits";
            // 
            // lblCrossSectionWidth
            // 
            resources.ApplyResources(lblCrossSectionWidth, "lblCrossSectionWidth");
            lblCrossSectionWidth.Name = "lblCrossSectionWidth";
            // 
            // lblCrossSectionHeight
            // 
            resources.ApplyResources(lblCrossSectionHeight, "lblCrossSectionHeight");
            lblCrossSectionHeight.Name = "lblCrossSectionHeight";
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
            // nmCoefficient
            // 
            resources.ApplyResources(this.nmCoefficient, "nmCoefficient");
            this.nmCoefficient.Max = 1000000D;
            this.nmCoefficient.Min = -1000000D;
            this.nmCoefficient.Name = "nmCoefficient";
            this.nmCoefficient.Precision = -1;
            this.nmCoefficient.Value = null;
            // 
            // nmBottomLine
            // 
            resources.ApplyResources(this.nmBottomLine, "nmBottomLine");
            this.nmBottomLine.Max = 1000000D;
            this.nmBottomLine.Min = -1000000D;
            this.nmBottomLine.Name = "nmBottomLine";
            this.nmBottomLine.Precision = -1;
            this.nmBottomLine.Value = null;
            // 
            // tbcOrificeData
            // 
            this.tbcOrificeData.Controls.Add(this.tbpOrifice);
            this.tbcOrificeData.Controls.Add(this.tbpCrossSection);
            this.tbcOrificeData.Controls.Add(this.tbpEventBalancing);
            resources.ApplyResources(this.tbcOrificeData, "tbcOrificeData");
            this.tbcOrificeData.Name = "tbcOrificeData";
            this.tbcOrificeData.SelectedIndex = 0;
            // 
            // tbpOrifice
            // 
            this.tbpOrifice.Controls.Add(this.chbNoReturnFlow);
            this.tbpOrifice.Controls.Add(lblOrificeType);
            this.tbpOrifice.Controls.Add(lblTimtToOpenCloseUnits);
            this.tbpOrifice.Controls.Add(lblBottomLineUnits);
            this.tbpOrifice.Controls.Add(this.cmbType);
            this.tbpOrifice.Controls.Add(this.nmTimeToOpenClose);
            this.tbpOrifice.Controls.Add(this.nmBottomLine);
            this.tbpOrifice.Controls.Add(lblTimeToOpenClose);
            this.tbpOrifice.Controls.Add(lblLossCoefficient);
            this.tbpOrifice.Controls.Add(lblBottomLine);
            this.tbpOrifice.Controls.Add(this.nmCoefficient);
            resources.ApplyResources(this.tbpOrifice, "tbpOrifice");
            this.tbpOrifice.Name = "tbpOrifice";
            this.tbpOrifice.UseVisualStyleBackColor = true;
            // 
            // chbNoReturnFlow
            // 
            resources.ApplyResources(this.chbNoReturnFlow, "chbNoReturnFlow");
            this.chbNoReturnFlow.Name = "chbNoReturnFlow";
            this.chbNoReturnFlow.UseVisualStyleBackColor = true;
            // 
            // nmTimeToOpenClose
            // 
            resources.ApplyResources(this.nmTimeToOpenClose, "nmTimeToOpenClose");
            this.nmTimeToOpenClose.Max = 1000000D;
            this.nmTimeToOpenClose.Min = -1000000D;
            this.nmTimeToOpenClose.Name = "nmTimeToOpenClose";
            this.nmTimeToOpenClose.Precision = -1;
            this.nmTimeToOpenClose.Value = null;
            // 
            // tbpCrossSection
            // 
            this.tbpCrossSection.Controls.Add(lblCrossSectionType);
            this.tbpCrossSection.Controls.Add(this.cmbCrossSectionType);
            this.tbpCrossSection.Controls.Add(lblCrossSectionWidthUnits);
            this.tbpCrossSection.Controls.Add(lblCrossSectionHeightUnits);
            this.tbpCrossSection.Controls.Add(this.nmCrossSectionWidth);
            this.tbpCrossSection.Controls.Add(this.nmCrossSectionHeight);
            this.tbpCrossSection.Controls.Add(lblCrossSectionWidth);
            this.tbpCrossSection.Controls.Add(lblCrossSectionHeight);
            resources.ApplyResources(this.tbpCrossSection, "tbpCrossSection");
            this.tbpCrossSection.Name = "tbpCrossSection";
            this.tbpCrossSection.UseVisualStyleBackColor = true;
            // 
            // cmbCrossSectionType
            // 
            this.cmbCrossSectionType.CanNullValue = false;
            this.cmbCrossSectionType.Domain = null;
            this.cmbCrossSectionType.DomainNamesFilter = null;
            this.cmbCrossSectionType.DomainValuesFilter = null;
            this.cmbCrossSectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCrossSectionType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCrossSectionType, "cmbCrossSectionType");
            this.cmbCrossSectionType.MaxViewNames = 8;
            this.cmbCrossSectionType.Name = "cmbCrossSectionType";
            this.cmbCrossSectionType.SelectedDomainIndex = -1;
            this.cmbCrossSectionType.SelectedDomainName = null;
            this.cmbCrossSectionType.SelectedDomainValue = null;
            // 
            // nmCrossSectionWidth
            // 
            resources.ApplyResources(this.nmCrossSectionWidth, "nmCrossSectionWidth");
            this.nmCrossSectionWidth.Max = 1000000D;
            this.nmCrossSectionWidth.Min = -1000000D;
            this.nmCrossSectionWidth.Name = "nmCrossSectionWidth";
            this.nmCrossSectionWidth.Precision = 0;
            this.nmCrossSectionWidth.Value = null;
            // 
            // nmCrossSectionHeight
            // 
            resources.ApplyResources(this.nmCrossSectionHeight, "nmCrossSectionHeight");
            this.nmCrossSectionHeight.Max = 1000000D;
            this.nmCrossSectionHeight.Min = -1000000D;
            this.nmCrossSectionHeight.Name = "nmCrossSectionHeight";
            this.nmCrossSectionHeight.Precision = 0;
            this.nmCrossSectionHeight.Value = null;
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
            // He7OrificeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbcOrificeData);
            this.Controls.Add(this.btnDelete);
            this.Name = "He7OrificeControl";
            this.tbcOrificeData.ResumeLayout(false);
            this.tbpOrifice.ResumeLayout(false);
            this.tbpOrifice.PerformLayout();
            this.tbpCrossSection.ResumeLayout(false);
            this.tbpCrossSection.PerformLayout();
            this.tbpEventBalancing.ResumeLayout(false);
            this.tbpEventBalancing.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
