/*
 * Editing panel for one basin object or a group of them. The constructor binds each input control
 * to a named object property through control strategies, then loads the object with Init. A Type
 * value switches between the formula inputs (exponent, coefficient, constant) and the tabular
 * curve button. The treatment group box follows the object's SewageTreatment value when loaded,
 * then follows TreatmentChanged events. That subscription is kept in m_treatmentSource and removed
 * in Dispose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Objects.BasinBase;
using FOG.Project.HystemExtran7.Objects;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
  sealed class He7BasinControl : FogObjectControl
  {
    public He7BasinControl()
    {
      InitializeComponent();
    }

    public He7BasinControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
      : this()
    {
      InitializeControlBindingToElement(objectGroupFactory, groupName);
      AddControlStrategy(new FogDataControlStrategy("OverflowArea", FogObjectPropertyType.Double, nmOverflowArea));
      AddControlStrategy(new FogDataControlStrategy("Type", FogObjectPropertyType.Domain, cmbType));
      AddControlStrategy(new FogDataControlStrategy("StartWaterLevel", FogObjectPropertyType.Double, nmInitialWaterLevel));
      AddControlStrategy(new FogDataControlStrategy("Exponent", FogObjectPropertyType.Double, nmExponent));
      AddControlStrategy(new FogDataControlStrategy("Coefficient", FogObjectPropertyType.Double, nmCoefficient));
      AddControlStrategy(new FogDataControlStrategy("Constant", FogObjectPropertyType.Double, nmConstant));
      AddControlStrategy(new FogDataControlStrategy("EvaporationFactor", FogObjectPropertyType.Double, nmEvaporationFactor));
      AddControlStrategy(new FogDataControlStrategy("Remobilisierung", FogObjectPropertyType.Boolean, chkRemobilization));
      AddControlStrategy(new FogDataControlStrategy("RemobilisierungSchwelle", FogObjectPropertyType.Double, numRemobilizationThreshold));
      m_controlStrategyCollection.DeleteControl.Control = btnDelete;
      // With no object there is nothing to delete, so the delete button is both disabled and
      // hidden.
      if (fogObject == null)
      {
        btnDelete.Enabled = false;
        btnDelete.Visible = false;
      }
      Init(fogObject);
      He7BasinBaseObject baseObject = fogObject as He7BasinBaseObject;
      if (baseObject != null)
      {
        // Comparing with true makes an unset (null) SewageTreatment count as false, so the group
        // box starts disabled.
        gbTreatment.Enabled = baseObject.GetNullableValue<bool>("SewageTreatment") == true;
        // The source is kept so Dispose can unsubscribe. Otherwise the object's event would still
        // reference this control and call into it after disposal.
        m_treatmentSource = baseObject;
        baseObject.TreatmentChanged += OnTreatmentChanged;
      }
      if (IsSingleItemEditing == true)
      {
        // The bound object must implement IHe7SimpleTabularDataAssociated here, or the cast yields
        // null and the property access throws.
        if ((m_object as IHe7SimpleTabularDataAssociated).TabularDataBinding.IsOriginalBindingErroneous)
        {
          CommonUtils.ShowWarningMessage(objectGroupFactory.Project.OwnerHWnd, Resources.OBJECT_IS_ASSOCITED_WITH_ERRONEOUS_CURVE);
        }
      }
    }

    /// <summary>
    /// Only Type changes adjust enabled states; every value, Type included, still goes to the base
    /// class. For example, Tabular disables the three formula fields and enables the curve button.
    /// Values other than Functional or Tabular leave the states unchanged.
    /// </summary>
    public override void ApplyValueToControl(string name, object value)
    {
      if (name == "Type")
      {
        // A value that cannot be converted falls back to default(BasinType).
        BasinType type = FogValuesConverter.ToEnum<BasinType>(value, default(BasinType));
        switch (type)
        {
          case BasinType.Functional:
            nmExponent.Enabled = true;
            nmCoefficient.Enabled = true;
            nmConstant.Enabled = true;
            btnWaterCurveEdit.Enabled = false;
            break;
          case BasinType.Tabular:
            nmExponent.Enabled = false;
            nmCoefficient.Enabled = false;
            nmConstant.Enabled = false;
            btnWaterCurveEdit.Enabled = true;
            break;
          default:
            break;
        }
      }

      base.ApplyValueToControl(name, value);
    }

    private He7BasinBaseObject m_treatmentSource;

    /// <summary>
    /// The group box tracks the object's current treatment flag whenever it changes after loading.
    /// </summary>
    private void OnTreatmentChanged(object sender, TreatmentChangedEventArgs args)
    {
      gbTreatment.Enabled = args.TreatmentActive;
    }

    private void btnWaterCurveEdit_Click(object sender, EventArgs e)
    {
      // The curve editor opens for a single object only. A group edit has no one curve to show, so
      // the click is ignored.
      if (IsGroupEditing == true)
      {
        return;
      }
      (m_object as IHe7SimpleTabularDataAssociated).TabularDataBinding.ShowForObject(this, null);
    }
    #region Component Designer generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.Button btnDelete;
    private FOG.Common.FOGDomainControl cmbType;
    private FOG.Common.FogNumericControl nmOverflowArea;
    private System.Windows.Forms.Button btnWaterCurveEdit;
    private FOG.Common.FogNumericControl nmInitialWaterLevel;
    private FOG.Common.FogNumericControl nmExponent;
    private FOG.Common.FogNumericControl nmCoefficient;
    private FOG.Common.FogNumericControl nmConstant;
    private FOG.Common.FogNumericControl nmEvaporationFactor;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.CheckBox chkRemobilization;
    private FOG.Common.FogNumericControl numRemobilizationThreshold;
    /// <summary>
    /// Holds the remobilisation check box and threshold. Both are enabled together through this box
    /// rather than one by one.
    /// </summary>
    private System.Windows.Forms.GroupBox gbTreatment;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Unsubscribing before the base dispose stops the object from raising TreatmentChanged into
      // a disposed control.
      if (disposing && m_treatmentSource != null)
      {
        m_treatmentSource.TreatmentChanged -= OnTreatmentChanged;
        m_treatmentSource = null;
      }
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7BasinControl));
      System.Windows.Forms.Label lblType;
      System.Windows.Forms.Label lblOverflowArea;
      System.Windows.Forms.Label lblInitialWaterLevelUnit;
      System.Windows.Forms.Label lblEditTabularData;
      System.Windows.Forms.Label lblCoefficient;
      System.Windows.Forms.Label lblExponent;
      System.Windows.Forms.Label lblConstant;
      System.Windows.Forms.Label lblEvaporationFactor;
      System.Windows.Forms.Label lblInitialWaterLevel;
      System.Windows.Forms.Label lblOverflowAreaUnit;
      System.Windows.Forms.Label label1;
      System.Windows.Forms.Label label2;
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.btnDelete = new System.Windows.Forms.Button();
      this.cmbType = new FOG.Common.FOGDomainControl(this.components);
      this.nmOverflowArea = new FOG.Common.FogNumericControl(this.components);
      this.btnWaterCurveEdit = new System.Windows.Forms.Button();
      this.nmInitialWaterLevel = new FOG.Common.FogNumericControl(this.components);
      this.nmExponent = new FOG.Common.FogNumericControl(this.components);
      this.nmCoefficient = new FOG.Common.FogNumericControl(this.components);
      this.nmConstant = new FOG.Common.FogNumericControl(this.components);
      this.nmEvaporationFactor = new FOG.Common.FogNumericControl(this.components);
      this.label4 = new System.Windows.Forms.Label();
      this.chkRemobilization = new System.Windows.Forms.CheckBox();
      this.numRemobilizationThreshold = new FogNumericControl(this.components);
      this.gbTreatment = new System.Windows.Forms.GroupBox();
      label1 = new System.Windows.Forms.Label();
      lblType = new System.Windows.Forms.Label();
      lblOverflowArea = new System.Windows.Forms.Label();
      lblInitialWaterLevelUnit = new System.Windows.Forms.Label();
      lblEditTabularData = new System.Windows.Forms.Label();
      lblCoefficient = new System.Windows.Forms.Label();
      lblExponent = new System.Windows.Forms.Label();
      lblConstant = new System.Windows.Forms.Label();
      lblEvaporationFactor = new System.Windows.Forms.Label();
      lblInitialWaterLevel = new System.Windows.Forms.Label();
      lblOverflowAreaUnit = new System.Windows.Forms.Label();
      label2 = new System.Windows.Forms.Label();
      this.gbTreatment.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblType
      // 
      resources.ApplyResources(lblType, "lblType");
      lblType.Name = "lblType";
      // 
      // lblOverflowArea
      // 
      resources.ApplyResources(lblOverflowArea, "lblOverflowArea");
      lblOverflowArea.Name = "lblOverflowArea";
      // 
      // lblInitialWaterLevelUnit
      // 
      resources.ApplyResources(lblInitialWaterLevelUnit, "lblInitialWaterLevelUnit");
      lblInitialWaterLevelUnit.Name = "lblInitialWaterLevelUnit";
      // 
      // lblEditTabularData
      // 
      resources.ApplyResources(lblEditTabularData, "lblEditTabularData");
      lblEditTabularData.Name = "lblEditTabularData";
      // 
      // lblCoefficient
      // 
      resources.ApplyResources(lblCoefficient, "lblCoefficient");
      lblCoefficient.Name = "lblCoefficient";
      // 
      // lblExponent
      // 
      resources.ApplyResources(lblExponent, "lblExponent");
      lblExponent.Name = "lblExponent";
      // 
      // lblConstant
      // 
      resources.ApplyResources(lblConstant, "lblConstant");
      lblConstant.Name = "lblConstant";
      // 
      // lblEvaporationFactor
      // 
      resources.ApplyResources(lblEvaporationFactor, "lblEvaporationFactor");
      lblEvaporationFactor.Name = "lblEvaporationFactor";
      // 
      // lblInitialWaterLevel
      // 
      resources.ApplyResources(lblInitialWaterLevel, "lblInitialWaterLevel");
      lblInitialWaterLevel.Name = "lblInitialWaterLevel";
      // 
      // lblOverflowAreaUnit
      // 
      resources.ApplyResources(lblOverflowAreaUnit, "lblOverflowAreaUnit");
      lblOverflowAreaUnit.Name = "lblOverflowAreaUnit";
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(label2, "label2");
      label2.Name = "label2";
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "find.png");
      this.imageList1.Images.SetKeyName(1, "edit.png");
      this.imageList1.Images.SetKeyName(2, "delete.png");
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
      // nmOverflowArea
      // 
      resources.ApplyResources(this.nmOverflowArea, "nmOverflowArea");
      this.nmOverflowArea.Max = 1000000D;
      this.nmOverflowArea.Min = -1000000D;
      this.nmOverflowArea.Name = "nmOverflowArea";
      this.nmOverflowArea.Precision = -1;
      this.nmOverflowArea.Value = null;
      // 
      // btnWaterCurveEdit
      // 
      resources.ApplyResources(this.btnWaterCurveEdit, "btnWaterCurveEdit");
      this.btnWaterCurveEdit.ImageList = this.imageList1;
      this.btnWaterCurveEdit.Name = "btnWaterCurveEdit";
      this.btnWaterCurveEdit.UseVisualStyleBackColor = true;
      this.btnWaterCurveEdit.Click += new System.EventHandler(this.btnWaterCurveEdit_Click);
      // 
      // nmInitialWaterLevel
      // 
      resources.ApplyResources(this.nmInitialWaterLevel, "nmInitialWaterLevel");
      this.nmInitialWaterLevel.Max = 1000000D;
      this.nmInitialWaterLevel.Min = -1000000D;
      this.nmInitialWaterLevel.Name = "nmInitialWaterLevel";
      this.nmInitialWaterLevel.Precision = -1;
      this.nmInitialWaterLevel.Value = null;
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
      // nmCoefficient
      // 
      resources.ApplyResources(this.nmCoefficient, "nmCoefficient");
      this.nmCoefficient.Max = 1000000D;
      this.nmCoefficient.Min = -1000000D;
      this.nmCoefficient.Name = "nmCoefficient";
      this.nmCoefficient.Precision = -1;
      this.nmCoefficient.Value = null;
      // 
      // nmConstant
      // 
      resources.ApplyResources(this.nmConstant, "nmConstant");
      this.nmConstant.Max = 1000000D;
      this.nmConstant.Min = -1000000D;
      this.nmConstant.Name = "nmConstant";
      this.nmConstant.Precision = -1;
      this.nmConstant.Value = null;
      // 
      // nmEvaporationFactor
      // 
      resources.ApplyResources(this.nmEvaporationFactor, "nmEvaporationFactor");
      this.nmEvaporationFactor.Max = 1000000D;
      this.nmEvaporationFactor.Min = -1000000D;
      this.nmEvaporationFactor.Name = "nmEvaporationFactor";
      this.nmEvaporationFactor.Precision = -1;
      this.nmEvaporationFactor.Value = null;
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // chkRemobilization
      // 
      resources.ApplyResources(this.chkRemobilization, "chkRemobilization");
      this.chkRemobilization.Name = "chkRemobilization";
      this.chkRemobilization.UseVisualStyleBackColor = true;
      // 
      // numRemobilizationThreshold
      // 
      resources.ApplyResources(this.numRemobilizationThreshold, "numRemobilizationThreshold");
      this.numRemobilizationThreshold.Max = 1000000D;
      this.numRemobilizationThreshold.Min = -1000000D;
      this.numRemobilizationThreshold.Name = "numRemobilizationThreshold";
      this.numRemobilizationThreshold.Precision = -1;
      this.numRemobilizationThreshold.Value = null;
      // 
      // gbTreatment
      // 
      this.gbTreatment.Controls.Add(this.label4);
      this.gbTreatment.Controls.Add(label2);
      this.gbTreatment.Controls.Add(this.chkRemobilization);
      this.gbTreatment.Controls.Add(this.numRemobilizationThreshold);
      this.gbTreatment.Controls.Add(label1);
      resources.ApplyResources(this.gbTreatment, "gbTreatment");
      this.gbTreatment.Name = "gbTreatment";
      this.gbTreatment.TabStop = false;
      // 
      // He7BasinControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add(this.gbTreatment);
      this.Controls.Add(this.nmEvaporationFactor);
      this.Controls.Add(lblEvaporationFactor);
      this.Controls.Add(this.nmConstant);
      this.Controls.Add(lblConstant);
      this.Controls.Add(this.nmCoefficient);
      this.Controls.Add(this.nmExponent);
      this.Controls.Add(lblExponent);
      this.Controls.Add(lblCoefficient);
      this.Controls.Add(this.nmInitialWaterLevel);
      this.Controls.Add(lblEditTabularData);
      this.Controls.Add(this.btnWaterCurveEdit);
      this.Controls.Add(this.cmbType);
      this.Controls.Add(this.nmOverflowArea);
      this.Controls.Add(lblInitialWaterLevelUnit);
      this.Controls.Add(lblOverflowAreaUnit);
      this.Controls.Add(lblInitialWaterLevel);
      this.Controls.Add(lblType);
      this.Controls.Add(lblOverflowArea);
      this.Controls.Add(this.btnDelete);
      this.Name = "He7BasinControl";
      this.gbTreatment.ResumeLayout(false);
      this.gbTreatment.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
