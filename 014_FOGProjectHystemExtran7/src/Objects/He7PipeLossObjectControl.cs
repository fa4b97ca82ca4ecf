/*
 * Binds the named properties of one pipe-loss object to numeric fields and check boxes, and lets
 * the user run calculations on that object from buttons. ChangeConnectionToObject must run after
 * InitializeComponent, because it pairs each property name with a control field that only exists
 * once the designer code has built it. It then points the shared He7PipeLossStrategy at the same
 * object and calls Init. Each button handler forwards to that strategy and turns any exception
 * into a message box, so no error leaves an event handler. The Set roughness button writes a
 * result onto the object's parent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.PipeLoss;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects
{
  public class He7PipeLossObjectControl : FogObjectControl
  {
    /// <summary>
    /// One strategy instance lives as long as the control and is retargeted, not recreated, each
    /// time ChangeConnectionToObject runs.
    /// </summary>
    private readonly He7PipeLossStrategy m_pipeLossStrategy = new He7PipeLossStrategy();

    #region Constructors

    /// <summary>
    /// Builds the child controls only; no object is bound until ChangeConnectionToObject is called.
    /// </summary>
    public He7PipeLossObjectControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Chains to this() so every control field is built before the bindings below capture
    /// references to it.
    /// </summary>
    public He7PipeLossObjectControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
      : this()
    {
      ChangeConnectionToObject(fogObject, groupName, objectGroupFactory);
    }

    #endregion

    #region Methods

    /// <summary>
    /// The bindings are registered before the strategy is retargeted, and Init runs last, once the
    /// bindings and button states are in place.
    /// </summary>
    public void ChangeConnectionToObject(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
    {
      // Initialize Control Bindings
      InitializeControlBindingToElement(objectGroupFactory, groupName);

      // Each string must match a property name on the bound object. The type argument picks the
      // conversion: Double for these numeric fields, Integer for diameters and counts, and Boolean
      // for the two check boxes.
      AddControlStrategy(new FogDataControlStrategy("FactorFull", FogObjectPropertyType.Double, numFactorFull));
      AddControlStrategy(new FogDataControlStrategy("RoughnessPipe", FogObjectPropertyType.Double, numPipeRoughness));
      AddControlStrategy(new FogDataControlStrategy("LengthSinglePipe", FogObjectPropertyType.Double, numSinglePipeLength));

      // The two diameter controls are set to the Integer data type in InitializeComponent, which
      // matches the Integer binding here.
      AddControlStrategy(new FogDataControlStrategy("DiameterSewerConn", FogObjectPropertyType.Integer, numHouseConnectionDiameter));
      AddControlStrategy(new FogDataControlStrategy("DiameterStreetInlet", FogObjectPropertyType.Integer, numStreetInletDiameter));
      AddControlStrategy(new FogDataControlStrategy("NormalManhole", FogObjectPropertyType.Boolean, chkNormalManhole));

      // These count and angle bindings share their names with the Compute... actions that the
      // buttons below trigger.
      AddControlStrategy(new FogDataControlStrategy("NumberSinglePipe", FogObjectPropertyType.Integer, numNumberSinglePipe));
      AddControlStrategy(new FogDataControlStrategy("NumberPipeConn", FogObjectPropertyType.Integer, numNumberPipeConnection));
      AddControlStrategy(new FogDataControlStrategy("NumberSewerConn", FogObjectPropertyType.Integer, numNumberSewerConnection));
      AddControlStrategy(new FogDataControlStrategy("NumberStreetInlet", FogObjectPropertyType.Integer, numNumberStreetInlet));
      AddControlStrategy(new FogDataControlStrategy("AngleManhole", FogObjectPropertyType.Double, numAngleManhole));

      AddControlStrategy(new FogDataControlStrategy("LossPipe", FogObjectPropertyType.Double, numLossPipe));
      AddControlStrategy(new FogDataControlStrategy("LossSinglePipe", FogObjectPropertyType.Double, numLossSinglePipe));
      AddControlStrategy(new FogDataControlStrategy("LossPipeConn", FogObjectPropertyType.Double, numLossPipeConnection));
      AddControlStrategy(new FogDataControlStrategy("LossSewerConn", FogObjectPropertyType.Double, numLossSewerConnection));
      AddControlStrategy(new FogDataControlStrategy("LossStreetInlet", FogObjectPropertyType.Double, numLossStreetInlet));
      AddControlStrategy(new FogDataControlStrategy("LossManhole", FogObjectPropertyType.Double, numLossManhole));
      AddControlStrategy(new FogDataControlStrategy("SumRoughness", FogObjectPropertyType.Double, numSumRoughness));
      AddControlStrategy(new FogDataControlStrategy("JunctionStructure", FogObjectPropertyType.Boolean, chkJunctionStructure));
      AddControlStrategy(new FogDataControlStrategy("LossJunctionStructure", FogObjectPropertyType.Double, numLossJunction));

      // A null object is accepted here, and the button states below account for it.
      m_pipeLossStrategy.PipeLossObject = fogObject;

      // With no object, only these four buttons are disabled or hidden. The per-item compute
      // buttons stay usable, and their handlers still catch any exception the strategy throws.
      if (fogObject == null)
      {
        btnSetRoughness.Enabled = false;
        btnToLossCoefficient.Enabled = false;
        btnToRoughnessValue.Visible = false;
        btnToTotal.Visible = false;
      }
      else
      {
        btnSetRoughness.Enabled = true;
        btnToLossCoefficient.Enabled = true;
        btnToRoughnessValue.Visible = true;
        btnToTotal.Visible = true;
      }

      // Initialize Control
      Init(fogObject);
    }

    /// <summary>
    /// Runs the five calculations in a fixed order, and each one has its own try/catch. If the
    /// sewer connection calculation throws, the street inlet and manhole angle calculations still
    /// run, so one click can raise several error dialogs.
    /// </summary>
    private void btnToTotal_Click(object sender, EventArgs e)
    {
      ComputeNumberSinglePipe();
      ComputeNumberPipeConnections();
      ComputeNumberSewerConnection();
      ComputeNumberStreetInlets();
      ComputeAngleManhole();
    }

    /// <summary>
    /// These five handlers each delegate to the matching private wrapper, so a single calculation
    /// behaves the same as its step inside btnToTotal_Click.
    /// </summary>
    private void btnComputeNumberSinglePipe_Click(object sender, EventArgs e)
    {
      ComputeNumberSinglePipe();
    }

    private void btnComputeNumberPipeConnections_Click(object sender, EventArgs e)
    {
      ComputeNumberPipeConnections();
    }

    private void btnComputeNumberSewerConnection_Click(object sender, EventArgs e)
    {
      ComputeNumberSewerConnection();
    }

    private void btnComputeNumberStreetInlets_Click(object sender, EventArgs e)
    {
      ComputeNumberStreetInlets();
    }

    private void btnComputeAngleManhole_Click(object sender, EventArgs e)
    {
      ComputeAngleManhole();
    }

    /// <summary>
    /// The wrapper pattern is repeated for each calculation: the exception is shown with this
    /// control as the owner and is not rethrown.
    /// </summary>
    private void ComputeNumberSinglePipe()
    {
      try
      {
        m_pipeLossStrategy.ComputeNumberSinglePipe();
      }
      catch (Exception errorException)
      {
        CommonUtils.ShowUnknownErrorMessage(this, errorException);
      }
    }

    private void ComputeNumberPipeConnections()
    {
      try
      {
        m_pipeLossStrategy.ComputeNumberPipeConnections();
      }
      catch (Exception errorException)
      {
        CommonUtils.ShowUnknownErrorMessage(this, errorException);
      }
    }

    private void ComputeNumberSewerConnection()
    {
      try
      {
        m_pipeLossStrategy.ComputeNumberSewerConnection();
      }
      catch (Exception errorException)
      {
        CommonUtils.ShowUnknownErrorMessage(this, errorException);
      }
    }

    private void ComputeNumberStreetInlets()
    {
      try
      {
        m_pipeLossStrategy.ComputeNumberStreetInlets();
      }
      catch (Exception errorException)
      {
        CommonUtils.ShowUnknownErrorMessage(this, errorException);
      }
    }

    private void ComputeAngleManhole()
    {
      try
      {
        m_pipeLossStrategy.ComputeAngleManhole();
      }
      catch (Exception errorException)
      {
        CommonUtils.ShowUnknownErrorMessage(this, errorException);
      }
    }

    /// <summary>
    /// Uses the same catch-and-show handling as the compute wrappers, but calls the strategy
    /// directly.
    /// </summary>
    private void btnToLossCoefficient_Click(object sender, EventArgs e)
    {
      try
      {
        m_pipeLossStrategy.ComputeLossCoefficient();
      }
      catch (Exception errorException)
      {
        CommonUtils.ShowUnknownErrorMessage(this, errorException);
      }
    }

    private void btnToRoughnessValue_Click(object sender, EventArgs e)
    {
      try
      {
        m_pipeLossStrategy.ComputeRoughnessValue();
      }
      catch (Exception errorException)
      {
        CommonUtils.ShowUnknownErrorMessage(this, errorException);
      }
    }

    /// <summary>
    /// The steps run in order. The strategy is asked to prepare first, and only then is
    /// numSumRoughness read and written to the parent. If the preparation throws, the parent is not
    /// changed. If the second SetValue fails, Roughness has already been written but RoughnessType
    /// has not. A parent that is not an IFogDynamicObject fails the cast and ends up in the catch.
    /// Unlike the other handlers, this one shows only the exception message.
    /// </summary>
    private void btnSetRoughness_Click(object sender, EventArgs e)
    {
      try
      {
        m_pipeLossStrategy.CalculateRoughnessValuePriorToSet();
        ((IFogDynamicObject)m_object.Parent).SetValue("Roughness", numSumRoughness.Value);
        ((IFogDynamicObject)m_object.Parent).SetValue("RoughnessType", (short)1);
      }
      catch (Exception errorException)
      {
        CommonUtils.ShowErrorMessage(this, errorException.Message);
      }
    }

    #region Windows Forms Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Disposes the components container only when called from Dispose(true), not during
      // finalization.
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
      components = new Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7PipeLossObjectControl));
      label1 = new Label();
      label2 = new Label();
      numFactorFull = new FogNumericControl(components);
      label3 = new Label();
      label4 = new Label();
      label5 = new Label();
      label6 = new Label();
      label7 = new Label();
      label8 = new Label();
      label9 = new Label();
      label10 = new Label();
      label11 = new Label();
      label12 = new Label();
      label13 = new Label();
      label14 = new Label();
      label15 = new Label();
      label16 = new Label();
      label17 = new Label();
      numPipeRoughness = new FogNumericControl(components);
      numSinglePipeLength = new FogNumericControl(components);
      numHouseConnectionDiameter = new FogNumericControl(components);
      numStreetInletDiameter = new FogNumericControl(components);
      chkNormalManhole = new CheckBox();
      label18 = new Label();
      label19 = new Label();
      label20 = new Label();
      label21 = new Label();
      btnToTotal = new Button();
      btnComputeNumberSinglePipe = new Button();
      btnComputeNumberPipeConnections = new Button();
      btnComputeNumberSewerConnection = new Button();
      btnComputeNumberStreetInlets = new Button();
      btnComputeAngleManhole = new Button();
      numNumberSinglePipe = new FogNumericControl(components);
      numAngleManhole = new FogNumericControl(components);
      numNumberStreetInlet = new FogNumericControl(components);
      numNumberSewerConnection = new FogNumericControl(components);
      numNumberPipeConnection = new FogNumericControl(components);
      btnToLossCoefficient = new Button();
      numLossPipe = new FogNumericControl(components);
      numLossSewerConnection = new FogNumericControl(components);
      numLossPipeConnection = new FogNumericControl(components);
      numLossSinglePipe = new FogNumericControl(components);
      numLossManhole = new FogNumericControl(components);
      numLossStreetInlet = new FogNumericControl(components);
      btnToRoughnessValue = new Button();
      numSumRoughness = new FogNumericControl(components);
      btnSetRoughness = new Button();
      label22 = new Label();
      label23 = new Label();
      chkJunctionStructure = new CheckBox();
      numLossJunction = new FogNumericControl(components);
      SuspendLayout();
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
      // numFactorFull
      // 
      resources.ApplyResources(numFactorFull, "numFactorFull");
      numFactorFull.Max = 1000000D;
      numFactorFull.Min = -1000000D;
      numFactorFull.Name = "numFactorFull";
      numFactorFull.Precision = -1;
      numFactorFull.Value = null;
      // 
      // label3
      // 
      resources.ApplyResources(label3, "label3");
      label3.Name = "label3";
      // 
      // label4
      // 
      resources.ApplyResources(label4, "label4");
      label4.Name = "label4";
      // 
      // label5
      // 
      resources.ApplyResources(label5, "label5");
      label5.Name = "label5";
      // 
      // label6
      // 
      resources.ApplyResources(label6, "label6");
      label6.Name = "label6";
      // 
      // label7
      // 
      resources.ApplyResources(label7, "label7");
      label7.Name = "label7";
      // 
      // label8
      // 
      resources.ApplyResources(label8, "label8");
      label8.Name = "label8";
      // 
      // label9
      // 
      resources.ApplyResources(label9, "label9");
      label9.Name = "label9";
      // 
      // label10
      // 
      resources.ApplyResources(label10, "label10");
      label10.Name = "label10";
      // 
      // label11
      // 
      resources.ApplyResources(label11, "label11");
      label11.Name = "label11";
      // 
      // label12
      // 
      resources.ApplyResources(label12, "label12");
      label12.Name = "label12";
      // 
      // label13
      // 
      resources.ApplyResources(label13, "label13");
      label13.Name = "label13";
      // 
      // label14
      // 
      resources.ApplyResources(label14, "label14");
      label14.Name = "label14";
      // 
      // label15
      // 
      resources.ApplyResources(label15, "label15");
      label15.Name = "label15";
      // 
      // label16
      // 
      resources.ApplyResources(label16, "label16");
      label16.Name = "label16";
      // 
      // label17
      // 
      resources.ApplyResources(label17, "label17");
      label17.Name = "label17";
      // 
      // numPipeRoughness
      // 
      resources.ApplyResources(numPipeRoughness, "numPipeRoughness");
      numPipeRoughness.Max = 1000000D;
      numPipeRoughness.Min = -1000000D;
      numPipeRoughness.Name = "numPipeRoughness";
      numPipeRoughness.Precision = -1;
      numPipeRoughness.Value = null;
      // 
      // numSinglePipeLength
      // 
      resources.ApplyResources(numSinglePipeLength, "numSinglePipeLength");
      numSinglePipeLength.Max = 1000000D;
      numSinglePipeLength.Min = -1000000D;
      numSinglePipeLength.Name = "numSinglePipeLength";
      numSinglePipeLength.Precision = -1;
      numSinglePipeLength.Value = null;
      // 
      // numHouseConnectionDiameter
      // 
      resources.ApplyResources(numHouseConnectionDiameter, "numHouseConnectionDiameter");
      numHouseConnectionDiameter.DataType = FogNumericControl.NumericType.Integer;
      numHouseConnectionDiameter.Max = int.MaxValue;
      numHouseConnectionDiameter.Min = int.MinValue;
      numHouseConnectionDiameter.Name = "numHouseConnectionDiameter";
      numHouseConnectionDiameter.Precision = -1;
      numHouseConnectionDiameter.Value = null;
      // 
      // numStreetInletDiameter
      // 
      resources.ApplyResources(numStreetInletDiameter, "numStreetInletDiameter");
      numStreetInletDiameter.DataType = FogNumericControl.NumericType.Integer;
      numStreetInletDiameter.Max = int.MaxValue;
      numStreetInletDiameter.Min = int.MinValue;
      numStreetInletDiameter.Name = "numStreetInletDiameter";
      numStreetInletDiameter.Precision = -1;
      numStreetInletDiameter.Value = null;
      // 
      // chkNormalManhole
      // 
      resources.ApplyResources(chkNormalManhole, "chkNormalManhole");
      chkNormalManhole.Name = "chkNormalManhole";
      chkNormalManhole.UseVisualStyleBackColor = true;
      // 
      // label18
      // 
      resources.ApplyResources(label18, "label18");
      label18.Name = "label18";
      // 
      // label19
      // 
      resources.ApplyResources(label19, "label19");
      label19.Name = "label19";
      // 
      // label20
      // 
      resources.ApplyResources(label20, "label20");
      label20.Name = "label20";
      // 
      // label21
      // 
      resources.ApplyResources(label21, "label21");
      label21.Name = "label21";
      // 
      // btnToTotal
      // 
      resources.ApplyResources(btnToTotal, "btnToTotal");
      btnToTotal.Name = "btnToTotal";
      btnToTotal.UseVisualStyleBackColor = true;
      btnToTotal.Click += btnToTotal_Click;
      // 
      // btnComputeNumberSinglePipe
      // 
      resources.ApplyResources(btnComputeNumberSinglePipe, "btnComputeNumberSinglePipe");
      btnComputeNumberSinglePipe.Name = "btnComputeNumberSinglePipe";
      btnComputeNumberSinglePipe.UseVisualStyleBackColor = true;
      btnComputeNumberSinglePipe.Click += btnComputeNumberSinglePipe_Click;
      // 
      // btnComputeNumberPipeConnections
      // 
      resources.ApplyResources(btnComputeNumberPipeConnections, "btnComputeNumberPipeConnections");
      btnComputeNumberPipeConnections.Name = "btnComputeNumberPipeConnections";
      btnComputeNumberPipeConnections.UseVisualStyleBackColor = true;
      btnComputeNumberPipeConnections.Click += btnComputeNumberPipeConnections_Click;
      // 
      // btnComputeNumberSewerConnection
      // 
      resources.ApplyResources(btnComputeNumberSewerConnection, "btnComputeNumberSewerConnection");
      btnComputeNumberSewerConnection.Name = "btnComputeNumberSewerConnection";
      btnComputeNumberSewerConnection.UseVisualStyleBackColor = true;
      btnComputeNumberSewerConnection.Click += btnComputeNumberSewerConnection_Click;
      // 
      // btnComputeNumberStreetInlets
      // 
      resources.ApplyResources(btnComputeNumberStreetInlets, "btnComputeNumberStreetInlets");
      btnComputeNumberStreetInlets.Name = "btnComputeNumberStreetInlets";
      btnComputeNumberStreetInlets.UseVisualStyleBackColor = true;
      btnComputeNumberStreetInlets.Click += btnComputeNumberStreetInlets_Click;
      // 
      // btnComputeAngleManhole
      // 
      resources.ApplyResources(btnComputeAngleManhole, "btnComputeAngleManhole");
      btnComputeAngleManhole.Name = "btnComputeAngleManhole";
      btnComputeAngleManhole.UseVisualStyleBackColor = true;
      btnComputeAngleManhole.Click += btnComputeAngleManhole_Click;
      // 
      // numNumberSinglePipe
      // 
      resources.ApplyResources(numNumberSinglePipe, "numNumberSinglePipe");
      numNumberSinglePipe.DataType = FogNumericControl.NumericType.Integer;
      numNumberSinglePipe.Max = int.MaxValue;
      numNumberSinglePipe.Min = int.MinValue;
      numNumberSinglePipe.Name = "numNumberSinglePipe";
      numNumberSinglePipe.Precision = -1;
      numNumberSinglePipe.Value = null;
      // 
      // numAngleManhole
      // 
      resources.ApplyResources(numAngleManhole, "numAngleManhole");
      numAngleManhole.Max = 1000000D;
      numAngleManhole.Min = -1000000D;
      numAngleManhole.Name = "numAngleManhole";
      numAngleManhole.Precision = -1;
      numAngleManhole.Value = null;
      // 
      // numNumberStreetInlet
      // 
      resources.ApplyResources(numNumberStreetInlet, "numNumberStreetInlet");
      numNumberStreetInlet.DataType = FogNumericControl.NumericType.Integer;
      numNumberStreetInlet.Max = int.MaxValue;
      numNumberStreetInlet.Min = int.MinValue;
      numNumberStreetInlet.Name = "numNumberStreetInlet";
      numNumberStreetInlet.Precision = -1;
      numNumberStreetInlet.Value = null;
      // 
      // numNumberSewerConnection
      // 
      resources.ApplyResources(numNumberSewerConnection, "numNumberSewerConnection");
      numNumberSewerConnection.DataType = FogNumericControl.NumericType.Integer;
      numNumberSewerConnection.Max = int.MaxValue;
      numNumberSewerConnection.Min = int.MinValue;
      numNumberSewerConnection.Name = "numNumberSewerConnection";
      numNumberSewerConnection.Precision = -1;
      numNumberSewerConnection.Value = null;
      // 
      // numNumberPipeConnection
      // 
      resources.ApplyResources(numNumberPipeConnection, "numNumberPipeConnection");
      numNumberPipeConnection.DataType = FogNumericControl.NumericType.Integer;
      numNumberPipeConnection.Max = int.MaxValue;
      numNumberPipeConnection.Min = int.MinValue;
      numNumberPipeConnection.Name = "numNumberPipeConnection";
      numNumberPipeConnection.Precision = -1;
      numNumberPipeConnection.Value = null;
      // 
      // btnToLossCoefficient
      // 
      resources.ApplyResources(btnToLossCoefficient, "btnToLossCoefficient");
      btnToLossCoefficient.Name = "btnToLossCoefficient";
      btnToLossCoefficient.UseVisualStyleBackColor = true;
      btnToLossCoefficient.Click += btnToLossCoefficient_Click;
      // 
      // numLossPipe
      // 
      resources.ApplyResources(numLossPipe, "numLossPipe");
      numLossPipe.Max = 1000000D;
      numLossPipe.Min = -1000000D;
      numLossPipe.Name = "numLossPipe";
      numLossPipe.Precision = -1;
      numLossPipe.Value = null;
      // 
      // numLossSewerConnection
      // 
      resources.ApplyResources(numLossSewerConnection, "numLossSewerConnection");
      numLossSewerConnection.Max = 1000000D;
      numLossSewerConnection.Min = -1000000D;
      numLossSewerConnection.Name = "numLossSewerConnection";
      numLossSewerConnection.Precision = -1;
      numLossSewerConnection.Value = null;
      // 
      // numLossPipeConnection
      // 
      resources.ApplyResources(numLossPipeConnection, "numLossPipeConnection");
      numLossPipeConnection.Max = 1000000D;
      numLossPipeConnection.Min = -1000000D;
      numLossPipeConnection.Name = "numLossPipeConnection";
      numLossPipeConnection.Precision = -1;
      numLossPipeConnection.Value = null;
      // 
      // numLossSinglePipe
      // 
      resources.ApplyResources(numLossSinglePipe, "numLossSinglePipe");
      numLossSinglePipe.Max = 1000000D;
      numLossSinglePipe.Min = -1000000D;
      numLossSinglePipe.Name = "numLossSinglePipe";
      numLossSinglePipe.Precision = -1;
      numLossSinglePipe.Value = null;
      // 
      // numLossManhole
      // 
      resources.ApplyResources(numLossManhole, "numLossManhole");
      numLossManhole.Max = 1000000D;
      numLossManhole.Min = -1000000D;
      numLossManhole.Name = "numLossManhole";
      numLossManhole.Precision = -1;
      numLossManhole.Value = null;
      // 
      // numLossStreetInlet
      // 
      resources.ApplyResources(numLossStreetInlet, "numLossStreetInlet");
      numLossStreetInlet.Max = 1000000D;
      numLossStreetInlet.Min = -1000000D;
      numLossStreetInlet.Name = "numLossStreetInlet";
      numLossStreetInlet.Precision = -1;
      numLossStreetInlet.Value = null;
      // 
      // btnToRoughnessValue
      // 
      resources.ApplyResources(btnToRoughnessValue, "btnToRoughnessValue");
      btnToRoughnessValue.Name = "btnToRoughnessValue";
      btnToRoughnessValue.UseVisualStyleBackColor = true;
      btnToRoughnessValue.Click += btnToRoughnessValue_Click;
      // 
      // numSumRoughness
      // 
      resources.ApplyResources(numSumRoughness, "numSumRoughness");
      numSumRoughness.Max = 1000000D;
      numSumRoughness.Min = -1000000D;
      numSumRoughness.Name = "numSumRoughness";
      numSumRoughness.Precision = -1;
      numSumRoughness.Value = null;
      // 
      // btnSetRoughness
      // 
      resources.ApplyResources(btnSetRoughness, "btnSetRoughness");
      btnSetRoughness.Name = "btnSetRoughness";
      btnSetRoughness.UseVisualStyleBackColor = true;
      btnSetRoughness.Click += btnSetRoughness_Click;
      // 
      // label22
      // 
      resources.ApplyResources(label22, "label22");
      label22.Name = "label22";
      // 
      // label23
      // 
      resources.ApplyResources(label23, "label23");
      label23.Name = "label23";
      // 
      // chkJunctionStructure
      // 
      resources.ApplyResources(chkJunctionStructure, "chkJunctionStructure");
      chkJunctionStructure.Name = "chkJunctionStructure";
      chkJunctionStructure.UseVisualStyleBackColor = true;
      // 
      // numLossJunction
      // 
      resources.ApplyResources(numLossJunction, "numLossJunction");
      numLossJunction.Max = 1000000D;
      numLossJunction.Min = -1000000D;
      numLossJunction.Name = "numLossJunction";
      numLossJunction.Precision = -1;
      numLossJunction.Value = null;
      // 
      // He7PipeLossObjectControl
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      BorderStyle = BorderStyle.FixedSingle;
      Controls.Add(numLossJunction);
      Controls.Add(chkJunctionStructure);
      Controls.Add(label23);
      Controls.Add(label22);
      Controls.Add(btnSetRoughness);
      Controls.Add(numSumRoughness);
      Controls.Add(btnToRoughnessValue);
      Controls.Add(numLossStreetInlet);
      Controls.Add(numLossManhole);
      Controls.Add(numLossSinglePipe);
      Controls.Add(numLossPipeConnection);
      Controls.Add(numLossSewerConnection);
      Controls.Add(numLossPipe);
      Controls.Add(btnToLossCoefficient);
      Controls.Add(numNumberPipeConnection);
      Controls.Add(numNumberSewerConnection);
      Controls.Add(numNumberStreetInlet);
      Controls.Add(numAngleManhole);
      Controls.Add(numNumberSinglePipe);
      Controls.Add(btnComputeAngleManhole);
      Controls.Add(btnComputeNumberStreetInlets);
      Controls.Add(btnComputeNumberSewerConnection);
      Controls.Add(btnComputeNumberPipeConnections);
      Controls.Add(btnComputeNumberSinglePipe);
      Controls.Add(btnToTotal);
      Controls.Add(label21);
      Controls.Add(label20);
      Controls.Add(label19);
      Controls.Add(label18);
      Controls.Add(chkNormalManhole);
      Controls.Add(numStreetInletDiameter);
      Controls.Add(numHouseConnectionDiameter);
      Controls.Add(numSinglePipeLength);
      Controls.Add(numPipeRoughness);
      Controls.Add(label17);
      Controls.Add(label16);
      Controls.Add(label15);
      Controls.Add(label14);
      Controls.Add(label13);
      Controls.Add(label12);
      Controls.Add(label11);
      Controls.Add(label10);
      Controls.Add(label9);
      Controls.Add(label8);
      Controls.Add(label7);
      Controls.Add(label6);
      Controls.Add(label5);
      Controls.Add(label4);
      Controls.Add(label3);
      Controls.Add(numFactorFull);
      Controls.Add(label2);
      Controls.Add(label1);
      Name = "He7PipeLossObjectControl";
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    #endregion

    #region Attributes

    /// <summary>
    /// The numeric controls receive this container in their constructors, and Dispose(bool)
    /// disposes it.
    /// </summary>
    private IContainer components;
    private Label label1;
    private Label label2;
    /// <summary>
    /// The designer gives every double-valued numeric field a range of ±1,000,000 and Precision -1,
    /// and starts it with a null Value.
    /// </summary>
    private FogNumericControl numFactorFull;
    private Label label3;
    private Label label4;
    private Label label5;
    private Label label6;
    private Label label7;
    private Label label8;
    private Label label9;
    private Label label10;
    private Label label11;
    private Label label12;
    private Label label13;
    private Label label14;
    private Label label15;
    private Label label16;
    private Label label17;
    private FogNumericControl numPipeRoughness;
    private FogNumericControl numSinglePipeLength;
    /// <summary>
    /// Integer-typed numeric fields span the full int range, from int.MinValue to int.MaxValue, and
    /// also start null.
    /// </summary>
    private FogNumericControl numHouseConnectionDiameter;
    private FogNumericControl numStreetInletDiameter;
    private CheckBox chkNormalManhole;
    private Label label18;
    private Label label19;
    private Label label20;
    private Label label21;
    private Button btnToTotal;
    private Button btnComputeNumberSinglePipe;
    private Button btnComputeNumberPipeConnections;
    private Button btnComputeNumberSewerConnection;
    private Button btnComputeNumberStreetInlets;
    private Button btnComputeAngleManhole;
    /// <summary>
    /// The four count fields are Integer-typed, while the manhole angle field beside them is
    /// double-valued, matching their bindings.
    /// </summary>
    private FogNumericControl numNumberSinglePipe;
    private FogNumericControl numAngleManhole;
    private FogNumericControl numNumberStreetInlet;
    private FogNumericControl numNumberSewerConnection;
    private FogNumericControl numNumberPipeConnection;
    private Button btnToLossCoefficient;
    private FogNumericControl numLossPipe;
    private FogNumericControl numLossSewerConnection;
    private FogNumericControl numLossPipeConnection;
    private FogNumericControl numLossSinglePipe;
    private FogNumericControl numLossManhole;
    private FogNumericControl numLossStreetInlet;
    private Button btnToRoughnessValue;
    /// <summary>
    /// Its Value is what btnSetRoughness_Click copies to the parent's "Roughness" property, after
    /// the strategy's preparation step has run.
    /// </summary>
    private FogNumericControl numSumRoughness;
    private Button btnSetRoughness;
    private Label label22;
    private Label label23;
    /// <summary>
    /// Bound as a Boolean to "JunctionStructure", while the loss value that goes with it is bound
    /// separately through numLossJunction.
    /// </summary>
    private CheckBox chkJunctionStructure;
    private FogNumericControl numLossJunction;
    #endregion
  }
}
