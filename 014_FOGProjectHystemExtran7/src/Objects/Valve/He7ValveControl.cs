/*
 * Edits one valve object in a two-tab WinForms panel, with valve geometry and hydraulic values on
 * one tab and event balancing settings on the other. The full constructor links each input control
 * to a named object property through AddControlStrategy and gives the delete button to the
 * strategy collection. It then calls Init, and only after that works out which controls are
 * editable. ApplyValueToControl sets the enabled states on the event tab from the two checkbox
 * properties before passing each value to the base class.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.Objects.Valve
{
	public class He7ValveControl : FogObjectControl
	{
		private IContainer components;
		private ImageList imageList1;
		private Button btnDelete;
		private TabControl tbcValveData;
		private TabPage tbpValve;
		private FogNumericControl nmMaxOpeningHeight;
		private FogNumericControl nmOpeningHeight;
		private FogNumericControl nmStartPosition;
		private FogNumericControl nmLiftHeight;
		private FogNumericControl nmGateWidth;
		private FogNumericControl nmOperationVelocity;
		private FogNumericControl nmLossCoefficient;
		private FOGDomainControl cmbGeometry;
		private TabPage tbpEventBalancing;
		private FogNumericControl nmSeparationDuration;
		private FogNumericControl nmEndFlowValue;
		private FogNumericControl nmBeginFlowValue;
		private CheckBox chbEventIndividual;
		private CheckBox chbEventBalance;

		public He7ValveControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// When fogObject is null, the delete button is hidden and disabled. The parameterless
		/// constructor only builds the layout and binds nothing.
		/// </summary>
		public He7ValveControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory) : this()
		{
			InitializeControlBindingToElement(objectGroupFactory, groupName);

			AddControlStrategy(new FogDataControlStrategy("ProfileType", FogObjectPropertyType.Domain, cmbGeometry));
			AddControlStrategy(new FogDataControlStrategy("GateLength", FogObjectPropertyType.Double, nmGateWidth));
			AddControlStrategy(new FogDataControlStrategy("MaxLevel", FogObjectPropertyType.Double, nmLiftHeight));
			AddControlStrategy(new FogDataControlStrategy("StartLevel", FogObjectPropertyType.Double, nmStartPosition));
			AddControlStrategy(new FogDataControlStrategy("LossCoefficient", FogObjectPropertyType.Double, nmLossCoefficient));
			AddControlStrategy(new FogDataControlStrategy("OperationVelocity", FogObjectPropertyType.Double, nmOperationVelocity));
			AddControlStrategy(new FogDataControlStrategy("OpeningHeight", FogObjectPropertyType.Double, nmOpeningHeight));
			AddControlStrategy(new FogDataControlStrategy("MaxOpeningHeight", FogObjectPropertyType.Double, nmMaxOpeningHeight));
			AddControlStrategy(new FogDataControlStrategy("EventBalance", FogObjectPropertyType.Boolean, chbEventBalance));
			AddControlStrategy(new FogDataControlStrategy("EventIndividual", FogObjectPropertyType.Boolean, chbEventIndividual));
			AddControlStrategy(new FogDataControlStrategy("EventLimitValueBegin", FogObjectPropertyType.Double, nmBeginFlowValue));
			AddControlStrategy(new FogDataControlStrategy("EventLimitValueEnd", FogObjectPropertyType.Double, nmEndFlowValue));
			AddControlStrategy(new FogDataControlStrategy("EventSeparationDuration", FogObjectPropertyType.Double, nmSeparationDuration));

			m_controlStrategyCollection.DeleteControl.Control = btnDelete;

			// Narrows the designer range of plus or minus one million, so the loss coefficient
			// stays between 0 and 1.
			nmLossCoefficient.Max = 1;
			nmLossCoefficient.Min = 0;

			if (fogObject == null)
			{
				btnDelete.Enabled = false;
				btnDelete.Visible = false;
			}

			Init(fogObject);

			// Runs after Init so the gate width state matches whatever the combo holds by then.
			// Later changes are handled by the combo's SelectedIndexChanged handler.
			UpdateProfileTypeDependentControlsState();
		}

		private He7ValveProfileType? GetProfileType()
		{
			return FogValuesConverter.ToNullableEnum<He7ValveProfileType>(cmbGeometry.SelectedDomainValue);
		}

		private void UpdateProfileTypeDependentControlsState()
		{
			var profileType = GetProfileType();
			// A null profile type also compares unequal to Rectangle, so gate width stays
			// read-only when nothing is selected.
			nmGateWidth.ReadOnly = profileType != He7ValveProfileType.Rectangle;
		}

		public override void ApplyValueToControl(string name, object value)
		{
			if (name == "EventBalance")
			{
				bool enabled = FogValuesConverter.ToBoolean(value, false);

				chbEventIndividual.Enabled = enabled;
				// The three value fields need both boxes set. For example, balance true with
				// individual unchecked leaves them disabled.
				nmBeginFlowValue.Enabled = enabled && chbEventIndividual.Checked;
				nmEndFlowValue.Enabled = enabled && chbEventIndividual.Checked;
				nmSeparationDuration.Enabled = enabled && chbEventIndividual.Checked;
			}
			else if (name == "EventIndividual")
			{
				// Pairs the incoming value with the balance checkbox's current Checked state.
				bool enabled = FogValuesConverter.ToBoolean(value, false) && chbEventBalance.Checked;
				nmBeginFlowValue.Enabled = enabled;
				nmEndFlowValue.Enabled = enabled;
				nmSeparationDuration.Enabled = enabled;
			}
			// Runs for every property, including the two handled above, after the enabled states
			// are set.
			base.ApplyValueToControl(name, value);

		}

		private void cmbGeometry_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateProfileTypeDependentControlsState();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Positions and texts come from the resource file. Every numeric field starts empty, and
		/// both opening heights and gate width start read-only.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			Label lblMaxOpeningHeightUnits;
			ComponentResourceManager resources = new ComponentResourceManager(typeof(He7ValveControl));
			this.imageList1 = new ImageList(this.components);
			this.btnDelete = new Button();
			this.tbcValveData = new TabControl();
			this.tbpValve = new TabPage();
			this.nmMaxOpeningHeight = new FogNumericControl(this.components);
			this.nmOpeningHeight = new FogNumericControl(this.components);
			this.nmStartPosition = new FogNumericControl(this.components);
			this.nmLiftHeight = new FogNumericControl(this.components);
			this.nmGateWidth = new FogNumericControl(this.components);
			this.nmOperationVelocity = new FogNumericControl(this.components);
			this.nmLossCoefficient = new FogNumericControl(this.components);
			this.cmbGeometry = new FOGDomainControl(this.components);
			this.tbpEventBalancing = new TabPage();
			this.nmSeparationDuration = new FogNumericControl(this.components);
			this.nmEndFlowValue = new FogNumericControl(this.components);
			this.nmBeginFlowValue = new FogNumericControl(this.components);
			this.chbEventIndividual = new CheckBox();
			this.chbEventBalance = new CheckBox();
			lblMaxOpeningHeightUnits = new Label();
			Label lblMaxOpeningHeight = new Label();
			Label lblOpeningHeightUnits = new Label();
			Label lblStartPositionUnits = new Label();
			Label lblLiftHeightUnits = new Label();
			Label lblGateWidthUnits = new Label();
			Label lblOpeningHeight = new Label();
			Label lblStartPosition = new Label();
			Label lblLiftHeight = new Label();
			Label lblGateWidth = new Label();
			Label lblOperationVelocityUnits = new Label();
			Label lblOperationVelocity = new Label();
			Label lblLossCoefficient = new Label();
			Label lblGeometry = new Label();
			Label lbSeparationDurationUnit = new Label();
			Label lbSeparationDuration = new Label();
			Label lbEndFlowValueUnit = new Label();
			Label lbEndFlowValue = new Label();
			Label lbBeginFlowValueUnit = new Label();
			Label lbBeginFlowValue = new Label();
			this.tbcValveData.SuspendLayout();
			this.tbpValve.SuspendLayout();
			this.tbpEventBalancing.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblMaxOpeningHeightUnits
			// 
			resources.ApplyResources(lblMaxOpeningHeightUnits, "lblMaxOpeningHeightUnits");
			lblMaxOpeningHeightUnits.Name = "lblMaxOpeningHeightUnits";
			// 
			// lblMaxOpeningHeight
			// 
			resources.ApplyResources(lblMaxOpeningHeight, "lblMaxOpeningHeight");
			lblMaxOpeningHeight.Name = "lblMaxOpeningHeight";
			// 
			// lblOpeningHeightUnits
			// 
			resources.ApplyResources(lblOpeningHeightUnits, "lblOpeningHeightUnits");
			lblOpeningHeightUnits.Name = "lblOpeningHeightUnits";
			// 
			// lblStartPositionUnits
			// 
			resources.ApplyResources(lblStartPositionUnits, "lblStartPositionUnits");
			lblStartPositionUnits.Name = "lblStartPositionUnits";
			// 
			// lblLiftHeightUnits
			// 
			resources.ApplyResources(lblLiftHeightUnits, "lblLiftHeightUnits");
			lblLiftHeightUnits.Name = "lblLiftHeightUnits";
			// 
			// lblGateWidthUnits
			// 
			resources.ApplyResources(lblGateWidthUnits, "lblGateWidthUnits");
			lblGateWidthUnits.Name = "lblGateWidthUnits";
			// 
			// lblOpeningHeight
			// 
			resources.ApplyResources(lblOpeningHeight, "lblOpeningHeight");
			lblOpeningHeight.Name = "lblOpeningHeight";
			// 
			// lblStartPosition
			// 
			resources.ApplyResources(lblStartPosition, "lblStartPosition");
			lblStartPosition.Name = "lblStartPosition";
			// 
			// lblLiftHeight
			// 
			resources.ApplyResources(lblLiftHeight, "lblLiftHeight");
			lblLiftHeight.Name = "lblLiftHeight";
			// 
			// lblGateWidth
			// 
			resources.ApplyResources(lblGateWidth, "lblGateWidth");
			lblGateWidth.Name = "lblGateWidth";
			// 
			// lblOperationVelocityUnits
			// 
			resources.ApplyResources(lblOperationVelocityUnits, "lblOperationVelocityUnits");
			lblOperationVelocityUnits.Name = "lblOperationVelocityUnits";
			// 
			// lblOperationVelocity
			// 
			resources.ApplyResources(lblOperationVelocity, "lblOperationVelocity");
			lblOperationVelocity.Name = "lblOperationVelocity";
			// 
			// lblLossCoefficient
			// 
			resources.ApplyResources(lblLossCoefficient, "lblLossCoefficient");
			lblLossCoefficient.Name = "lblLossCoefficient";
			// 
			// lblGeometry
			// 
			resources.ApplyResources(lblGeometry, "lblGeometry");
			lblGeometry.Name = "lblGeometry";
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
			this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = Color.Transparent;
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
			// tbcValveData
			// 
			resources.ApplyResources(this.tbcValveData, "tbcValveData");
			this.tbcValveData.Controls.Add(this.tbpValve);
			this.tbcValveData.Controls.Add(this.tbpEventBalancing);
			this.tbcValveData.Name = "tbcValveData";
			this.tbcValveData.SelectedIndex = 0;
			// 
			// tbpValve
			// 
			resources.ApplyResources(this.tbpValve, "tbpValve");
			this.tbpValve.Controls.Add(lblMaxOpeningHeightUnits);
			this.tbpValve.Controls.Add(this.nmMaxOpeningHeight);
			this.tbpValve.Controls.Add(lblMaxOpeningHeight);
			this.tbpValve.Controls.Add(lblOpeningHeightUnits);
			this.tbpValve.Controls.Add(lblStartPositionUnits);
			this.tbpValve.Controls.Add(lblLiftHeightUnits);
			this.tbpValve.Controls.Add(lblGateWidthUnits);
			this.tbpValve.Controls.Add(this.nmOpeningHeight);
			this.tbpValve.Controls.Add(lblOpeningHeight);
			this.tbpValve.Controls.Add(this.nmStartPosition);
			this.tbpValve.Controls.Add(lblStartPosition);
			this.tbpValve.Controls.Add(this.nmLiftHeight);
			this.tbpValve.Controls.Add(lblLiftHeight);
			this.tbpValve.Controls.Add(this.nmGateWidth);
			this.tbpValve.Controls.Add(lblGateWidth);
			this.tbpValve.Controls.Add(lblOperationVelocityUnits);
			this.tbpValve.Controls.Add(this.nmOperationVelocity);
			this.tbpValve.Controls.Add(lblOperationVelocity);
			this.tbpValve.Controls.Add(this.nmLossCoefficient);
			this.tbpValve.Controls.Add(lblLossCoefficient);
			this.tbpValve.Controls.Add(lblGeometry);
			this.tbpValve.Controls.Add(this.cmbGeometry);
			this.tbpValve.Name = "tbpValve";
			this.tbpValve.UseVisualStyleBackColor = true;
			// 
			// nmMaxOpeningHeight
			// 
			resources.ApplyResources(this.nmMaxOpeningHeight, "nmMaxOpeningHeight");
			this.nmMaxOpeningHeight.Max = 1000000D;
			this.nmMaxOpeningHeight.Min = -1000000D;
			this.nmMaxOpeningHeight.Name = "nmMaxOpeningHeight";
			this.nmMaxOpeningHeight.Precision = 3;
			this.nmMaxOpeningHeight.ReadOnly = true;
			this.nmMaxOpeningHeight.Value = null;
			// 
			// nmOpeningHeight
			// 
			resources.ApplyResources(this.nmOpeningHeight, "nmOpeningHeight");
			this.nmOpeningHeight.Max = 1000000D;
			this.nmOpeningHeight.Min = -1000000D;
			this.nmOpeningHeight.Name = "nmOpeningHeight";
			this.nmOpeningHeight.Precision = 3;
			this.nmOpeningHeight.ReadOnly = true;
			this.nmOpeningHeight.Value = null;
			// 
			// nmStartPosition
			// 
			resources.ApplyResources(this.nmStartPosition, "nmStartPosition");
			this.nmStartPosition.Max = 1000000D;
			this.nmStartPosition.Min = -1000000D;
			this.nmStartPosition.Name = "nmStartPosition";
			this.nmStartPosition.Precision = -1;
			this.nmStartPosition.Value = null;
			// 
			// nmLiftHeight
			// 
			resources.ApplyResources(this.nmLiftHeight, "nmLiftHeight");
			this.nmLiftHeight.Max = 1000000D;
			this.nmLiftHeight.Min = -1000000D;
			this.nmLiftHeight.Name = "nmLiftHeight";
			this.nmLiftHeight.Precision = -1;
			this.nmLiftHeight.Value = null;
			// 
			// nmGateWidth
			// 
			resources.ApplyResources(this.nmGateWidth, "nmGateWidth");
			this.nmGateWidth.Max = 1000000D;
			this.nmGateWidth.Min = -1000000D;
			this.nmGateWidth.Name = "nmGateWidth";
			this.nmGateWidth.Precision = 1;
			this.nmGateWidth.ReadOnly = true;
			this.nmGateWidth.Value = null;
			// 
			// nmOperationVelocity
			// 
			resources.ApplyResources(this.nmOperationVelocity, "nmOperationVelocity");
			this.nmOperationVelocity.Max = 1000000D;
			this.nmOperationVelocity.Min = -1000000D;
			this.nmOperationVelocity.Name = "nmOperationVelocity";
			this.nmOperationVelocity.Precision = -1;
			this.nmOperationVelocity.Value = null;
			// 
			// nmLossCoefficient
			// 
			resources.ApplyResources(this.nmLossCoefficient, "nmLossCoefficient");
			this.nmLossCoefficient.Max = 1000000D;
			this.nmLossCoefficient.Min = -1000000D;
			this.nmLossCoefficient.Name = "nmLossCoefficient";
			this.nmLossCoefficient.Precision = -1;
			this.nmLossCoefficient.Value = null;
			// 
			// cmbGeometry
			// 
			resources.ApplyResources(this.cmbGeometry, "cmbGeometry");
			this.cmbGeometry.CanNullValue = false;
			this.cmbGeometry.Domain = null;
			this.cmbGeometry.DomainNamesFilter = null;
			this.cmbGeometry.DomainValuesFilter = null;
			this.cmbGeometry.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbGeometry.FormattingEnabled = true;
			this.cmbGeometry.MaxViewNames = 8;
			this.cmbGeometry.Name = "cmbGeometry";
			this.cmbGeometry.SelectedDomainIndex = -1;
			this.cmbGeometry.SelectedDomainName = null;
			this.cmbGeometry.SelectedDomainValue = null;
			this.cmbGeometry.SelectedIndexChanged += new EventHandler(this.cmbGeometry_SelectedIndexChanged);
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
			// He7ValveControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add(this.tbcValveData);
			this.Controls.Add(this.btnDelete);
			this.Name = "He7ValveControl";
			this.tbcValveData.ResumeLayout(false);
			this.tbpValve.ResumeLayout(false);
			this.tbpValve.PerformLayout();
			this.tbpEventBalancing.ResumeLayout(false);
			this.tbpEventBalancing.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
