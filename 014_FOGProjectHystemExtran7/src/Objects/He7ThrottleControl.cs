/*
 * A WinForms editor panel for a throttle object. The constructor ties each input to a named
 * property of the edited object through control strategies, wires the delete button, and then
 * passes the object to Init. When a property value reaches a control, ApplyValueToControl first
 * enables or disables related inputs from that value and then hands it to the base class. The
 * curve button opens the tabular-data editor and picks the format from the object's retention
 * water level.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData.Throttle;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects
{
    internal sealed class He7ThrottleControl : FogObjectControl
    {
        /// <summary>
        /// Container that owns the image list and the FOG controls created with it, so Dispose
        /// releases them together.
        /// </summary>
        private IContainer components;
        private FOGDomainControl cmbThrottleType;
        private FogNumericControl nmBottomLine;
        private Button btnWaterCurveEdit;
        private FogNumericControl nmCoefficient;
        private FogNumericControl nmExponent;
        private CheckBox chbNoReturnFlow;
        private ImageList imageList1;
        private Button btnDelete;
        private FOGDomainControl cmbRetentionWaterlevel;
        private Label unitBottomLine;
        private TabControl tabControl;
        private TabPage tpThrottle;
        private TabPage tbpEventBalancing;
        private FogNumericControl nmSeparationDuration;
        private FogNumericControl nmEndFlowValue;
        private FogNumericControl nmBeginFlowValue;
        private CheckBox chbEventIndividual;
        private CheckBox chbEventBalance;

        public He7ThrottleControl()
        {
            InitializeComponent();
        }

        public He7ThrottleControl(IFogObject fogObject, string groupName,
            IFogObjectGroupFactory objectGroupFactory) : this()
        {
            InitializeControlBindingToElement(objectGroupFactory, groupName);
            // The property names in the strategies are the same strings that ApplyValueToControl
            // switches on, so renaming one means renaming both.
            AddControlStrategy(new FogDataControlStrategy("RetentionWaterLevel",
                FogObjectPropertyType.Domain, cmbRetentionWaterlevel));
            AddControlStrategy(new FogDataControlStrategy("Coefficient",
                FogObjectPropertyType.Double, nmCoefficient));
            AddControlStrategy(new FogDataControlStrategy("Exponent",
                FogObjectPropertyType.Double, nmExponent));
            AddControlStrategy(new FogDataControlStrategy("BottomLine",
                FogObjectPropertyType.Double, nmBottomLine));
            AddControlStrategy(new FogDataControlStrategy("Type",
                FogObjectPropertyType.Domain, cmbThrottleType));
            AddControlStrategy(new FogDataControlStrategy("NoReturnFlow",
                FogObjectPropertyType.Boolean, chbNoReturnFlow));
            AddControlStrategy(new FogDataControlStrategy("EventBalance",
                FogObjectPropertyType.Boolean, chbEventBalance));
            AddControlStrategy(new FogDataControlStrategy("EventIndividual",
                FogObjectPropertyType.Boolean, chbEventIndividual));
            AddControlStrategy(new FogDataControlStrategy("EventLimitValueBegin",
                FogObjectPropertyType.Double, nmBeginFlowValue));
            AddControlStrategy(new FogDataControlStrategy("EventLimitValueEnd",
                FogObjectPropertyType.Double, nmEndFlowValue));
            AddControlStrategy(new FogDataControlStrategy("EventSeparationDuration",
                FogObjectPropertyType.Double, nmSeparationDuration));
            // The delete button is not bound to a property; it is handed to the strategy
            // collection as its delete control.
            this.m_controlStrategyCollection.DeleteControl.Control = this.btnDelete;
            this.Init(fogObject);
            // This check runs after Init and casts m_object, so it only warns when a single object
            // is edited whose original curve binding is flagged erroneous.
            if (IsSingleItemEditing &&
                ((IHe7SimpleTabularDataAssociated) m_object).TabularDataBinding.IsOriginalBindingErroneous)
            {
                CommonUtils.ShowWarningMessage(this, Resources.OBJECT_IS_ASSOCITED_WITH_ERRONEOUS_CURVE);
            }
        }

        public override void ApplyValueToControl(string name, object value)
        {
            switch (name)
            {
                case "Type":
                    // Functional enables coefficient and exponent and disables the curve button;
                    // Tabular does the reverse; any other value leaves all three as they are.
                    switch (value.ToEnum(ThrottleType.Functional))
                    {
                        case ThrottleType.Functional:
                            this.btnWaterCurveEdit.Enabled = false;
                            this.nmCoefficient.Enabled = true;
                            this.nmExponent.Enabled = true;
                            break;

                        case ThrottleType.Tabular:
                            this.btnWaterCurveEdit.Enabled = true;
                            this.nmCoefficient.Enabled = false;
                            this.nmExponent.Enabled = false;
                            break;

                        default:
                            break;
                    }
                    break;

                case "EventBalance":
                    // The individual checkbox follows the balance flag, and the three limit inputs
                    // need both flags. For example, balance true with individual unchecked enables
                    // the checkbox and keeps begin, end and separation disabled.
                    var isBalance = value.ToBoolean(false);
                    this.chbEventIndividual.Enabled = isBalance;
                    this.nmBeginFlowValue.Enabled = (isBalance) && (this.chbEventIndividual.Checked);
                    this.nmEndFlowValue.Enabled = (isBalance) && (this.chbEventIndividual.Checked);
                    this.nmSeparationDuration.Enabled = (isBalance) && (this.chbEventIndividual.Checked);
                    break;

                case "EventIndividual":
                    var isIndividual = value.ToBoolean(false);
                    // Here the three limit inputs follow the individual flag alone.
                    this.nmBeginFlowValue.Enabled = isIndividual;
                    this.nmEndFlowValue.Enabled = isIndividual;
                    this.nmSeparationDuration.Enabled = isIndividual;
                    break;
            }
            // The base call runs for every name, including the three handled above, so the value
            // itself still reaches its control.
            base.ApplyValueToControl(name, value);
        }

        private void btnWaterCurveEdit_Click(object sender, EventArgs e)
        {
            // With several objects selected, no single curve can be shown, so the click does
            // nothing.
            if (IsGroupEditing)
                return;
            // Only the Rise level passes a flow/water-level-difference format built from the
            // project structure; every other level passes null.
            if ((RetentionWaterLevel) ((He7ThrottleObject) m_object).GetValue("RetentionWaterLevel") ==
                RetentionWaterLevel.Rise)
            {
                ((IHe7SimpleTabularDataAssociated) m_object).TabularDataBinding.ShowForObject(this,
                    new He7ThrottleFlowWaterlevelDifferenceFormat(m_object.Project.Structure));
            }
            else
            {
                ((IHe7SimpleTabularDataAssociated) m_object).TabularDataBinding.ShowForObject(this, null);
            }
        }

        /// <summary>
        /// Releases the component container before the base disposal, and only on an explicit
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The labels are locals, and their resource keys differ from some variable names (label2
        /// reads "lblExponent", lblCoefficient reads "label1"), so layout edits must target the key
        /// passed to ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblThrottleType;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7ThrottleControl));
            System.Windows.Forms.Label lblBottomLine;
            System.Windows.Forms.Label lblThrottleCurve;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label lblCoefficient;
            System.Windows.Forms.Label lbSeparationDurationUnit;
            System.Windows.Forms.Label lbSeparationDuration;
            System.Windows.Forms.Label lbEndFlowValueUnit;
            System.Windows.Forms.Label lbEndFlowValue;
            System.Windows.Forms.Label lbBeginFlowValueUnit;
            System.Windows.Forms.Label lbBeginFlowValue;
            this.cmbThrottleType = new FOG.Common.FOGDomainControl(this.components);
            this.nmBottomLine = new FOG.Common.FogNumericControl(this.components);
            this.btnWaterCurveEdit = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.nmCoefficient = new FOG.Common.FogNumericControl(this.components);
            this.nmExponent = new FOG.Common.FogNumericControl(this.components);
            this.chbNoReturnFlow = new System.Windows.Forms.CheckBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.cmbRetentionWaterlevel = new FOG.Common.FOGDomainControl(this.components);
            this.unitBottomLine = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpThrottle = new System.Windows.Forms.TabPage();
            this.tbpEventBalancing = new System.Windows.Forms.TabPage();
            this.nmSeparationDuration = new FOG.Common.FogNumericControl(this.components);
            this.nmEndFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.nmBeginFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.chbEventIndividual = new System.Windows.Forms.CheckBox();
            this.chbEventBalance = new System.Windows.Forms.CheckBox();
            lblThrottleType = new System.Windows.Forms.Label();
            lblBottomLine = new System.Windows.Forms.Label();
            lblThrottleCurve = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            lblCoefficient = new System.Windows.Forms.Label();
            lbSeparationDurationUnit = new System.Windows.Forms.Label();
            lbSeparationDuration = new System.Windows.Forms.Label();
            lbEndFlowValueUnit = new System.Windows.Forms.Label();
            lbEndFlowValue = new System.Windows.Forms.Label();
            lbBeginFlowValueUnit = new System.Windows.Forms.Label();
            lbBeginFlowValue = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tpThrottle.SuspendLayout();
            this.tbpEventBalancing.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblThrottleType
            // 
            resources.ApplyResources(lblThrottleType, "lblThrottleType");
            lblThrottleType.Name = "lblThrottleType";
            // 
            // lblBottomLine
            // 
            resources.ApplyResources(lblBottomLine, "lblBottomLine");
            lblBottomLine.Name = "lblBottomLine";
            // 
            // lblThrottleCurve
            // 
            resources.ApplyResources(lblThrottleCurve, "lblThrottleCurve");
            lblThrottleCurve.Name = "lblThrottleCurve";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "lblExponent");
            label2.Name = "lblExponent";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "lblCoefficient");
            label3.Name = "lblCoefficient";
            // 
            // lblCoefficient
            // 
            resources.ApplyResources(lblCoefficient, "label1");
            lblCoefficient.Name = "label1";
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
            // cmbThrottleType
            // 
            resources.ApplyResources(this.cmbThrottleType, "cmbThrottleType");
            this.cmbThrottleType.CanNullValue = false;
            this.cmbThrottleType.Domain = null;
            this.cmbThrottleType.DomainNamesFilter = null;
            this.cmbThrottleType.DomainValuesFilter = null;
            this.cmbThrottleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbThrottleType.FormattingEnabled = true;
            this.cmbThrottleType.MaxViewNames = 8;
            this.cmbThrottleType.Name = "cmbThrottleType";
            this.cmbThrottleType.SelectedDomainIndex = -1;
            this.cmbThrottleType.SelectedDomainName = null;
            this.cmbThrottleType.SelectedDomainValue = null;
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
            // btnWaterCurveEdit
            // 
            resources.ApplyResources(this.btnWaterCurveEdit, "btnWaterCurveEdit");
            this.btnWaterCurveEdit.ImageList = this.imageList1;
            this.btnWaterCurveEdit.Name = "btnWaterCurveEdit";
            this.btnWaterCurveEdit.UseVisualStyleBackColor = true;
            this.btnWaterCurveEdit.Click += new System.EventHandler(this.btnWaterCurveEdit_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            this.imageList1.Images.SetKeyName(1, "edit.png");
            this.imageList1.Images.SetKeyName(2, "delete.png");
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
            // nmExponent
            // 
            resources.ApplyResources(this.nmExponent, "nmExponent");
            this.nmExponent.Max = 1000000D;
            this.nmExponent.Min = -1000000D;
            this.nmExponent.Name = "nmExponent";
            this.nmExponent.Precision = -1;
            this.nmExponent.Value = null;
            // 
            // chbNoReturnFlow
            // 
            resources.ApplyResources(this.chbNoReturnFlow, "chbNoReturnFlow");
            this.chbNoReturnFlow.Name = "chbNoReturnFlow";
            this.chbNoReturnFlow.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ImageList = this.imageList1;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // cmbRetentionWaterlevel
            // 
            resources.ApplyResources(this.cmbRetentionWaterlevel, "cmbRetentionWaterlevel");
            this.cmbRetentionWaterlevel.CanNullValue = false;
            this.cmbRetentionWaterlevel.Domain = null;
            this.cmbRetentionWaterlevel.DomainNamesFilter = null;
            this.cmbRetentionWaterlevel.DomainValuesFilter = null;
            this.cmbRetentionWaterlevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRetentionWaterlevel.FormattingEnabled = true;
            this.cmbRetentionWaterlevel.MaxViewNames = 8;
            this.cmbRetentionWaterlevel.Name = "cmbRetentionWaterlevel";
            this.cmbRetentionWaterlevel.SelectedDomainIndex = -1;
            this.cmbRetentionWaterlevel.SelectedDomainName = null;
            this.cmbRetentionWaterlevel.SelectedDomainValue = null;
            // 
            // unitBottomLine
            // 
            resources.ApplyResources(this.unitBottomLine, "unitBottomLine");
            this.unitBottomLine.Name = "unitBottomLine";
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tpThrottle);
            this.tabControl.Controls.Add(this.tbpEventBalancing);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tpThrottle
            // 
            resources.ApplyResources(this.tpThrottle, "tpThrottle");
            this.tpThrottle.Controls.Add(lblThrottleType);
            this.tpThrottle.Controls.Add(this.unitBottomLine);
            this.tpThrottle.Controls.Add(lblBottomLine);
            this.tpThrottle.Controls.Add(lblCoefficient);
            this.tpThrottle.Controls.Add(lblThrottleCurve);
            this.tpThrottle.Controls.Add(this.cmbRetentionWaterlevel);
            this.tpThrottle.Controls.Add(label2);
            this.tpThrottle.Controls.Add(label3);
            this.tpThrottle.Controls.Add(this.chbNoReturnFlow);
            this.tpThrottle.Controls.Add(this.cmbThrottleType);
            this.tpThrottle.Controls.Add(this.nmCoefficient);
            this.tpThrottle.Controls.Add(this.nmBottomLine);
            this.tpThrottle.Controls.Add(this.nmExponent);
            this.tpThrottle.Controls.Add(this.btnWaterCurveEdit);
            this.tpThrottle.Name = "tpThrottle";
            this.tpThrottle.UseVisualStyleBackColor = true;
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
            // He7ThrottleControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnDelete);
            this.Name = "He7ThrottleControl";
            this.tabControl.ResumeLayout(false);
            this.tpThrottle.ResumeLayout(false);
            this.tpThrottle.PerformLayout();
            this.tbpEventBalancing.ResumeLayout(false);
            this.tbpEventBalancing.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
