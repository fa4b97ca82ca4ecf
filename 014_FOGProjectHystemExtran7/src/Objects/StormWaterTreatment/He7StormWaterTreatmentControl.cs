/*
 * Provides the editing panel for a stormwater treatment element. The constructor builds the
 * designer layout and saves the default captions. It then binds each element property to an input
 * control through control strategies and loads the object with Init. AfterInit limits the
 * coordinate fields to the feature class's spatial-reference domain and connects the map-click
 * receiver, but only when a single element is edited. Whenever a Type or EmptyingType value
 * reaches ApplyValueToControl, panels are shown, hidden, enabled or disabled and captions are
 * switched to match. Dispose releases the coordinate receiver and the parameter-set combobox
 * strategies that OnLoad initialised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;
using FOG.Project.SpecificObjects.Parameters;


using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.Objects.StormWaterTreatment
{
    /// <summary>
    /// Derives from FogObjectControl, whose strategy, Init and AfterInit pipeline drives how values
    /// flow between the element and the controls declared below.
    /// </summary>
    public class He7StormWaterTreatmentControl : FogObjectControl
    {
        public He7StormWaterTreatmentControl()
            : base()
        {
            // Must run first, because every control that the following lines read or change is
            // created here.
            InitializeComponent();

            // Overrides the designer minimum of -100000 so the drain pipe elevation cannot be
            // entered below zero.
            numDrainPipeElevation.Min = 0d;

            // Saves the designer captions before any type-specific text replaces them, so
            // UpdateControlsDependingOnType can restore them for types that have no case of their
            // own.
            lblVol1Text = lblVol1.Text;
            lblVol2Text = lblVol2.Text;
            gbRunoffText = gbRunoff.Text;
            gbInfiltration1Text = gbInfiltration1.Text;
            lblArea1Text = lblArea1.Text;
            chkOverflowToSewerText = chkOverflowToSewer.Text;
            ControlHelpCode = FogHelpCodes.StormwaterTreatmentElement;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before any strategy
        /// references them. Strategies are registered before Init(fogObject) loads the element.
        /// </summary>
        public He7StormWaterTreatmentControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            InitializeControlBindingToElement(objectGroupFactory, groupName);
            // StormwaterTreatmentID is bound twice: to the name text box for editing and to the
            // find button for locating the element.
            AddControlStrategy(new FogDataControlStrategy("StormwaterTreatmentID", FogObjectPropertyType.String, txtName));
            AddControlStrategy(new FogFindControlStrategy("StormwaterTreatmentID", "StormwaterTreatment", btnFindStormTreatment));
            AddControlStrategy(new FogDataControlStrategy("Remark", FogObjectPropertyType.String, txtComment));

            // Common
            AddControlStrategy(new FogDataControlStrategy("Type", FogObjectPropertyType.Domain, cmbType));
            AddControlStrategy(new FogDataControlStrategy("Volume1", FogObjectPropertyType.Double, numVol1));
            AddControlStrategy(new FogDataControlStrategy("Volume2", FogObjectPropertyType.Double, numVol2));
            AddControlStrategy(new FogDataControlStrategy("InletID", FogObjectPropertyType.String, txtInletId));
            // InletID gets three strategies on the same property: a text box, a find button and a
            // select toggle, all referring to ConnectionPoint elements.
            AddControlStrategy(new FogFindControlStrategy("InletID", "ConnectionPoint", btnFindInletId));
            AddControlStrategy(new FogSelectControlStrategy("InletID", "ConnectionPoint", chbSelectInletId));
            AddControlStrategy(new FogDataControlStrategy("ThrottleFlowRate", FogObjectPropertyType.Double, numThrottleFlowRate));
            AddControlStrategy(new FogDataControlStrategy("OverflowToSewerSystem", FogObjectPropertyType.Boolean, chkOverflowToSewer));
            AddControlStrategy(new FogDataControlStrategy("OverflowTroughToDitch", FogObjectPropertyType.Boolean, chkOverflowTroughToDitch));


            // Infiltration
            AddControlStrategy(new FogDataControlStrategy("Area1", FogObjectPropertyType.Double, numArea1));
            AddControlStrategy(new FogDataControlStrategy("HydraulicConductivity1", FogObjectPropertyType.Double, numHydrConductivity1));
            // Bound as Short, which matches the designer setting of numPercentageDrainage to
            // NumericType.Short with short range limits.
            AddControlStrategy(new FogDataControlStrategy("DrainagePercentage", FogObjectPropertyType.Short, numPercentageDrainage));
            AddControlStrategy(new FogDataControlStrategy("Area2", FogObjectPropertyType.Double, numArea2));
            AddControlStrategy(new FogDataControlStrategy("HydraulicConductivity2", FogObjectPropertyType.Double, numHydrConductivity2));

            // Surface Charge - Discharge limitation
            AddControlStrategy(new FogDataControlStrategy("MaxCatchmentYieldFactor", FogObjectPropertyType.Double, numMaxCatchmentYieldFactor));
            AddControlStrategy(new FogDataControlStrategy("MinThrottleFlowRate", FogObjectPropertyType.Double, numMinThrottleFlowRate));
            // The calculated throttle flow rate is bound like any other property, but the designer
            // makes its control ReadOnly, so it only displays the stored value.
            AddControlStrategy(new FogDataControlStrategy("CalculatedThrottleFlowRate", FogObjectPropertyType.Double, numCalculatedThrottleFlowRate));

            // Buffer Roof - Retention Roof
            AddControlStrategy(new FogDataControlStrategy("EvaporationFactor", FogObjectPropertyType.Double, numEvaporationFactor));

            // Reuse
            AddControlStrategy(new FogDataControlStrategy("EmptyingType", FogObjectPropertyType.Domain, cmbEmptyingType));
            // The lookup source name FlowPatterns matches the ParameterElementName of the second
            // parameter-set strategy, so the combo and its edit button use the same parameter
            // element.
            AddControlStrategy(new FogDataControlStrategy("TimePatternId", FogObjectPropertyType.Field, cmbFlowPattern) { Lookup = new FogControlLookupSource("FlowPatterns") });
            AddControlStrategy(new FogDataControlStrategy("EmptyingDuringRain", FogObjectPropertyType.Boolean, chkEmptyingDuringRain));
            AddControlStrategy(new FogDataControlStrategy("EmptyingDirect", FogObjectPropertyType.Double, nmEmptyingDirect));
            AddControlStrategy(new FogDataControlStrategy("EmptyingNumberOfInhabitants", FogObjectPropertyType.Integer, nmInhabitants));
            AddControlStrategy(new FogDataControlStrategy("EmptyingWaterConsumption", FogObjectPropertyType.Double, nmInhabitantWaterConsumption));
            // Uses the zero minimum set in the parameterless constructor.
            AddControlStrategy(new FogDataControlStrategy("DrainPipeElevationAboveDitchInvert", FogObjectPropertyType.Double, numDrainPipeElevation));
            // X and Y are bound as properties here and are also filled from the element's point
            // geometry in AfterInit.
            AddControlStrategy(new FogDataControlStrategy("XCoordinate", FogObjectPropertyType.Double, numXCoordinate));
            AddControlStrategy(new FogDataControlStrategy("YCoordinate", FogObjectPropertyType.Double, numYCoordinate));
            AddControlStrategy(new FogDataControlStrategy("Street", FogObjectPropertyType.Field, cmbStreet) { Lookup = new FogControlLookupSource("Streets") });
            AddControlStrategy(new FogDataControlStrategy("PlanningState", FogObjectPropertyType.Domain, cmbPlanningState));
            // The strategy objects take the Structure value current at this call; they are not
            // initialised until OnLoad.
            InitializeParameterComboboxStrategies();

            // Without an object there is no element to name or find, so both the name box and its
            // find button are disabled.
            if (fogObject == null)
            {
                txtName.Enabled = btnFindStormTreatment.Enabled = false;
            }

            Init(fogObject);
            // The receiver keeps the same fogObject reference; ProcessMapPoint does nothing when
            // it is null. Its Context and Initialize are set later, in AfterInit.
            m_coordinateReceiver = new MapCoordinateReciever(fogObject)
            {
                ToolButton = chbSelectOnMap
            };
        }

        /// <summary>
        /// Parameter-set strategies are initialised here, after the base load, rather than in the
        /// constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            foreach (var strategy in m_parameterSetComboboxStrategies)
            {
                strategy.Initialize();
            }

            // Casts m_object to He7StormWaterTreatmentObject; outside group editing the shown
            // object is expected to be of that type, and any other type would throw here.
            if (!IsGroupEditing)
            {
                ((He7StormWaterTreatmentObject)m_object).SetCoordinates();
            }
        }

        /// <summary>
        /// The receiver is disposed and its field nulled before the parameter strategies and
        /// designer components, and before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional allows Dispose to run when construction stopped before the
                // receiver existed, and nulling the field makes a repeated call harmless.
                m_coordinateReceiver?.Dispose();
                m_coordinateReceiver = null;

                DisposeParameterComboboxStrategies();

                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        public override void AfterInit()
        {
            // Coordinates are only editable when exactly one element is shown; for group editing
            // both fields are disabled instead.
            if (IsSingleItemEditing)
            {
                // Reads the X/Y domain of the StormwaterTreatment feature class's spatial
                // reference, reached through the Structure context and data layer set, and uses it
                // as the numeric limits.
                double min_x, max_x, min_y, max_y;
                ((IGeoDataset)((IFogDataLayerSet)((IFogDbContext<IFogElement>)Structure)["StormwaterTreatment"]).ESRIFeatureClass).SpatialReference.GetDomain(out min_x, out max_x, out min_y, out max_y);
                numXCoordinate.Min = min_x;
                numXCoordinate.Max = max_x;
                numYCoordinate.Min = min_y;
                numYCoordinate.Max = max_y;

                // A new application context is created each time AfterInit runs and is handed to
                // the coordinate receiver below.
                m_context = new FOG.Common.ApplicationContext(Structure.Application);

                // The element geometry is treated as a point; its X and Y seed the coordinate
                // fields.
                var point = (IPoint)m_object.Geometry;
                numXCoordinate.Value = point.X;
                numYCoordinate.Value = point.Y;

                // Context is assigned before Initialize, so the receiver has the application
                // context when it starts.
                m_coordinateReceiver.Context = m_context;
                m_coordinateReceiver.Initialize();
            }
            else
            {
                numXCoordinate.Enabled = false;
                numYCoordinate.Enabled = false;
            }

            // Runs the base AfterInit after the coordinate setup in both branches.
            base.AfterInit();
        }

        /// <summary>
        /// Type and EmptyingType have UI side effects that run before the base class applies the
        /// value to the bound control.
        /// </summary>
        public override void ApplyValueToControl(string name, object value)
        {
            if (name == "Type")
            {
                // A null or unconvertible value yields null, which UpdateControlsDependingOnType
                // treats as 'no type chosen'.
                var type = FogValuesConverter.ToNullableEnum<StormwaterTreatmentType>(value);
                UpdateControlsDependingOnType(type);
            }

            if (name == "EmptyingType")
            {
                // Reads the emptying type from the object rather than from the incoming value, see
                // UpdateEmptyingEnabledStates.
                UpdateEmptyingEnabledStates();
            }

            base.ApplyValueToControl(name, value);
        }

        /// <summary>
        /// Maps the treatment type to visible panels and captions. Example for InfiltrationDitch:
        /// volume 1, drainage, evaporation, infiltration 1, emptying and discharge limitation are
        /// hidden; volume 2, throttle runoff, drain pipe elevation, overflow, hydraulic
        /// conductivity and infiltration 2 are shown.
        /// </summary>
        private void UpdateControlsDependingOnType(StormwaterTreatmentType? type)
        {
            pnlVolume1.Visible = !type.HasValue ||
                                 (type.Value != StormwaterTreatmentType.InfiltrationDitch &&
                                  type.Value != StormwaterTreatmentType.RetentionRoof &&
                                  type.Value != StormwaterTreatmentType.DischargeLimitation);
            pnlVolume2.Visible = !type.HasValue ||
                                 (type != StormwaterTreatmentType.Swale &&
                                  type.Value != StormwaterTreatmentType.DischargeLimitation &&
                                  type.Value != StormwaterTreatmentType.UtilizationOfRainwater);
            // For a null type, GetValueOrDefault gives the enum's zero value, so this panel, and
            // the others that use GetValueOrDefault, treat a missing type as that value rather
            // than showing everything.
            pnlThrottleRunoff.Visible = type != StormwaterTreatmentType.Swale &&
                                        type.GetValueOrDefault() != StormwaterTreatmentType.DischargeLimitation &&
                                        type.GetValueOrDefault() != StormwaterTreatmentType.UtilizationOfRainwater;
            pnlDrainPipeElevation.Visible = type.GetValueOrDefault() == StormwaterTreatmentType.InfiltrationDitch ||
                                            type.GetValueOrDefault() == StormwaterTreatmentType.TroughAndTrenchSystem ||
                                            type.GetValueOrDefault() == StormwaterTreatmentType.RetentionRoof;
            gbOverflow.Visible = !type.HasValue ||
                                 (type != StormwaterTreatmentType.Swale &&
                                  type.Value != StormwaterTreatmentType.DischargeLimitation &&
                                  type.Value != StormwaterTreatmentType.UtilizationOfRainwater);
            // The trough-to-ditch overflow checkbox appears only for TroughAndTrenchSystem, or
            // when no type is set.
            chkOverflowTroughToDitch.Visible = !type.HasValue ||
                                                type.Value == StormwaterTreatmentType.TroughAndTrenchSystem;
            pnlDrainage.Visible = !type.HasValue || type.Value == StormwaterTreatmentType.Swale;
            pnlEvaporationFactor.Visible = !type.HasValue || type.Value == StormwaterTreatmentType.RetentionRoof;
            // Hydraulic conductivity is hidden only for RetentionRoof, where the evaporation
            // factor panel is shown in the same group instead.
            pnlHydraulicConductivity.Visible = !type.HasValue || type.Value != StormwaterTreatmentType.RetentionRoof;
            gbInfiltration1.Visible = (type.GetValueOrDefault() != StormwaterTreatmentType.InfiltrationDitch &&
                                        type.GetValueOrDefault() != StormwaterTreatmentType.RetentionRoof &&
                                        type.GetValueOrDefault() != StormwaterTreatmentType.DischargeLimitation &&
                                        type.GetValueOrDefault() != StormwaterTreatmentType.UtilizationOfRainwater);
            gbInfiltration2.Visible = !type.HasValue ||
                                      type.Value == StormwaterTreatmentType.TroughAndTrenchSystem ||
                                      type.Value == StormwaterTreatmentType.InfiltrationDitch ||
                                      type.Value == StormwaterTreatmentType.RetentionRoof;
            gbEmptying.Visible = !type.HasValue || type.Value == StormwaterTreatmentType.UtilizationOfRainwater;
            // Unlike most panels, a null type shows this group only if the enum's zero value is
            // DischargeLimitation.
            gbDischargeLimitation.Visible = type.GetValueOrDefault() == StormwaterTreatmentType.DischargeLimitation;

            // The enabled states of the emptying panels are refreshed only when the emptying group
            // is visible.
            if (!type.HasValue || type.Value == StormwaterTreatmentType.UtilizationOfRainwater)
            {
                UpdateEmptyingEnabledStates();
            }

            // lblAreaDitch is reset on every call; only the RetentionRoof case overrides it.
            lblAreaDitch.Text = Resources.AREA_DITCH;

            // Each case returns early and sets only some captions. Captions a case doesn't set
            // keep whatever text an earlier call left, and the restore block below is skipped.
            if (type.HasValue)
            {
                switch (type.Value)
                {
                    case StormwaterTreatmentType.Swale:
                        lblVol1.Text = Resources.VOLUME_SWALE;
                        gbRunoff.Text = Resources.OVERFLOW;
                        gbInfiltration1.Text = Resources.INFILTRATION;
                        lblArea1.Text = Resources.AREA_INFILTRATION;
                        chkOverflowToSewer.Text = chkOverflowToSewerText;
                        return;

                    case StormwaterTreatmentType.InfiltrationDitch:
                        lblVol2.Text = Resources.NET_VOLUME_DITCH;
                        gbRunoff.Text = Resources.THROTTLE_RUNOFF;
                        gbInfiltration2.Text = Resources.INFILTRATION_DITCH;
                        lblArea1.Text = Resources.AREA;
                        chkOverflowToSewer.Text = chkOverflowToSewerText;
                        return;

                    case StormwaterTreatmentType.TroughAndTrenchSystem:
                        lblVol1.Text = Resources.VOLUME_SWALE;
                        lblVol2.Text = Resources.NET_VOLUME_DITCH;
                        gbRunoff.Text = Resources.THROTTLE_RUNOFF;
                        gbInfiltration1.Text = Resources.INFILTRATION_SECTION_TROUGH_TO_DITCH;
                        gbInfiltration2.Text = Resources.INFILTRATION_DITCH;
                        lblArea1.Text = Resources.AREA_TROUGH;
                        chkOverflowToSewer.Text = Resources.DITCH_TO_SEWER;
                        return;

                    case StormwaterTreatmentType.InfiltrationBasin:
                        lblVol1.Text = Resources.VOLUME_INFILTRATION;
                        lblVol2.Text = Resources.VOLUME_THROTTLE_RUNOFF;
                        gbRunoff.Text = Resources.THROTTLE_RUNOFF;
                        gbInfiltration1.Text = Resources.INFILTRATION_UNDERGROUND;
                        lblArea1.Text = Resources.AREA;
                        chkOverflowToSewer.Text = chkOverflowToSewerText;
                        return;

                    case StormwaterTreatmentType.RetentionRoof:
                        lblVol2.Text = Resources.NET_VOLUME;
                        gbRunoff.Text = Resources.THROTTLE_RUNOFF;
                        gbInfiltration2.Text = Resources.EMPTYING_STORAGE;
                        lblArea1.Text = Resources.AREA;
                        chkOverflowToSewer.Text = chkOverflowToSewerText;
                        lblAreaDitch.Text = Resources.AREA;
                        return;

                    // Only the volume 1 caption changes here; gbInfiltration1 is hidden for this
                    // type anyway.
                    case StormwaterTreatmentType.UtilizationOfRainwater:
                        lblVol1.Text = Resources.VOLUME;
                        return;
                }
            }

            // Reached for a null type and for types without a case, such as DischargeLimitation,
            // and restores the captions saved in the constructor; gbInfiltration2 and lblAreaDitch
            // are not among them.
            lblVol1.Text = lblVol1Text;
            lblVol2.Text = lblVol2Text;
            gbRunoff.Text = gbRunoffText;
            gbInfiltration1.Text = gbInfiltration1Text;
            lblArea1.Text = lblArea1Text;
            chkOverflowToSewer.Text = chkOverflowToSewerText;
        }

        /// <summary>
        /// Clears the inlet connection by writing null through SetValueExternally, so it goes
        /// through the same path as a value set from outside the control.
        /// </summary>
        private void btnDeleteConnection_Click(object sender, EventArgs e)
        {
            SetValueExternally("InletID", null);
        }

        /// <summary>
        /// Pairs each edit button with its table-field combo and parameter element name, Streets
        /// and FlowPatterns, which match the lookup sources used in the constructor.
        /// </summary>
        private void InitializeParameterComboboxStrategies()
        {
            m_parameterSetComboboxStrategies = new List<FogParameterSetComboboxStrategy>
            {
                new FogParameterSetComboboxStrategy
                {
                    EditorButton = btnEditStreet,
                    ContentCombobox = cmbStreet,
                    OwnerWindow = this,
                    Structure = Structure,
                    ParameterElementName = "Streets"
                },
                new FogParameterSetComboboxStrategy
                {
                    EditorButton = btnEditFlowPatterns,
                    ContentCombobox = cmbFlowPattern,
                    OwnerWindow = this,
                    Structure = Structure,
                    ParameterElementName = "FlowPatterns"
                }
            };
        }

        /// <summary>
        /// Returns early when the list was never created, for example if disposal happens before
        /// the strategies are set up.
        /// </summary>
        private void DisposeParameterComboboxStrategies()
        {
            if (m_parameterSetComboboxStrategies == null)
            {
                return;
            }

            foreach (var strategy in m_parameterSetComboboxStrategies)
            {
                strategy.Dispose();
            }
        }

        /// <summary>
        /// Enables the direct-inflow panel only for DIRECT and the inhabitants panel only for
        /// INHABITANTS. A null emptying type, any other value or a missing object disables both.
        /// </summary>
        private void UpdateEmptyingEnabledStates()
        {
            if (m_object == null)
            {
                // With no object there is no emptying type to read, so both source panels are
                // disabled.
                pnlSourceDirect.Enabled = pnlSourceInhabitants.Enabled = false;
                return;
            }

            // The value is read from the element itself, so it reflects the stored EmptyingType
            // rather than the combo's current selection.
            EEntleerungRWN? emptyingType = m_object.GetNullableValue<EEntleerungRWN>("EmptyingType");
            pnlSourceDirect.Enabled = emptyingType == EEntleerungRWN.DIRECT;
            pnlSourceInhabitants.Enabled = emptyingType == EEntleerungRWN.INHABITANTS;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode kann nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblComment;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7StormWaterTreatmentControl));
            System.Windows.Forms.Label lblSanitaryID;
            System.Windows.Forms.Label lblInletId;
            System.Windows.Forms.Label lblStreet;
            System.Windows.Forms.Label lblPlanningState;
            System.Windows.Forms.Label lblFlowPattern;
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.tbCommon = new System.Windows.Forms.TabPage();
            this.gbEmptying = new System.Windows.Forms.GroupBox();
            this.chkEmptyingDuringRain = new System.Windows.Forms.CheckBox();
            this.pnlSourceDirect = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.nmEmptyingDirect = new FOG.Common.FogNumericControl(this.components);
            this.lblInflowDirect = new System.Windows.Forms.Label();
            this.lblSourceDirect = new System.Windows.Forms.Label();
            this.pnlSourceInhabitants = new System.Windows.Forms.Panel();
            this.nmInhabitantWaterConsumption = new FOG.Common.FogNumericControl(this.components);
            this.lblInhabitantWaterConsumption = new System.Windows.Forms.Label();
            this.lblInhabitantWaterConsumptionUnit = new System.Windows.Forms.Label();
            this.nmInhabitants = new FOG.Common.FogNumericControl(this.components);
            this.lblInhabitants = new System.Windows.Forms.Label();
            this.lblSourceInhabitants = new System.Windows.Forms.Label();
            this.cmbFlowPattern = new FOG.Common.FOGTableFieldControl(this.components);
            this.btnEditFlowPatterns = new System.Windows.Forms.Button();
            this.cmbEmptyingType = new FOG.Common.FOGDomainControl(this.components);
            this.label17 = new System.Windows.Forms.Label();
            this.gbDischargeLimitation = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.numCalculatedThrottleFlowRate = new FOG.Common.FogNumericControl(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.numMinThrottleFlowRate = new FOG.Common.FogNumericControl(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.numMaxCatchmentYieldFactor = new FOG.Common.FogNumericControl(this.components);
            this.label14 = new System.Windows.Forms.Label();
            this.pnlVolume1 = new System.Windows.Forms.Panel();
            this.numVol1 = new FOG.Common.FogNumericControl(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.lblVol1 = new System.Windows.Forms.Label();
            this.gbInfiltration2 = new System.Windows.Forms.GroupBox();
            this.pnlEvaporationFactor = new System.Windows.Forms.Panel();
            this.numEvaporationFactor = new FOG.Common.FogNumericControl(this.components);
            this.lblEvaporationFactor = new System.Windows.Forms.Label();
            this.pnlHydraulicConductivity = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numHydrConductivity2 = new FOG.Common.FogNumericControl(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.numArea2 = new FOG.Common.FogNumericControl(this.components);
            this.lblAreaDitch = new System.Windows.Forms.Label();
            this.gbInfiltration1 = new System.Windows.Forms.GroupBox();
            this.pnlDrainage = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.numPercentageDrainage = new FOG.Common.FogNumericControl(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numHydrConductivity1 = new FOG.Common.FogNumericControl(this.components);
            this.lblHydraulicConductivity1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numArea1 = new FOG.Common.FogNumericControl(this.components);
            this.lblArea1 = new System.Windows.Forms.Label();
            this.gbOverflow = new System.Windows.Forms.GroupBox();
            this.chkOverflowTroughToDitch = new System.Windows.Forms.CheckBox();
            this.chkOverflowToSewer = new System.Windows.Forms.CheckBox();
            this.pnlVolume2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.numVol2 = new FOG.Common.FogNumericControl(this.components);
            this.lblVol2 = new System.Windows.Forms.Label();
            this.gbRunoff = new System.Windows.Forms.GroupBox();
            this.pnlDrainPipeElevation = new System.Windows.Forms.Panel();
            this.numDrainPipeElevation = new FOG.Common.FogNumericControl(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.pnlThrottleRunoff = new System.Windows.Forms.Panel();
            this.numThrottleFlowRate = new FOG.Common.FogNumericControl(this.components);
            this.lblUnitThrottleRunoff = new System.Windows.Forms.Label();
            this.lblThrottleRunoff = new System.Windows.Forms.Label();
            this.btnDeleteConnection = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtInletId = new System.Windows.Forms.TextBox();
            this.chbSelectInletId = new System.Windows.Forms.CheckBox();
            this.btnFindInletId = new System.Windows.Forms.Button();
            this.cmbType = new FOG.Common.FOGDomainControl(this.components);
            this.lblType = new System.Windows.Forms.Label();
            this.tbLocation = new System.Windows.Forms.TabPage();
            this.chbSelectOnMap = new System.Windows.Forms.CheckBox();
            this.labelYCoordinate = new System.Windows.Forms.Label();
            this.labelXCoord = new System.Windows.Forms.Label();
            this.numYCoordinate = new FOG.Common.FogNumericControl(this.components);
            this.numXCoordinate = new FOG.Common.FogNumericControl(this.components);
            this.cmbPlanningState = new FOG.Common.FOGDomainControl(this.components);
            this.btnEditStreet = new System.Windows.Forms.Button();
            this.cmbStreet = new FOG.Common.FOGTableFieldControl(this.components);
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnFindStormTreatment = new System.Windows.Forms.Button();
            this.txtName = new FOG.Common.FOGTextControl(this.components);
            lblComment = new System.Windows.Forms.Label();
            lblSanitaryID = new System.Windows.Forms.Label();
            lblInletId = new System.Windows.Forms.Label();
            lblStreet = new System.Windows.Forms.Label();
            lblPlanningState = new System.Windows.Forms.Label();
            lblFlowPattern = new System.Windows.Forms.Label();
            this.mainTabControl.SuspendLayout();
            this.tbCommon.SuspendLayout();
            this.gbEmptying.SuspendLayout();
            this.pnlSourceDirect.SuspendLayout();
            this.pnlSourceInhabitants.SuspendLayout();
            this.gbDischargeLimitation.SuspendLayout();
            this.pnlVolume1.SuspendLayout();
            this.gbInfiltration2.SuspendLayout();
            this.pnlEvaporationFactor.SuspendLayout();
            this.pnlHydraulicConductivity.SuspendLayout();
            this.gbInfiltration1.SuspendLayout();
            this.pnlDrainage.SuspendLayout();
            this.gbOverflow.SuspendLayout();
            this.pnlVolume2.SuspendLayout();
            this.gbRunoff.SuspendLayout();
            this.pnlDrainPipeElevation.SuspendLayout();
            this.pnlThrottleRunoff.SuspendLayout();
            this.tbLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblComment
            // 
            resources.ApplyResources(lblComment, "lblComment");
            lblComment.Name = "lblComment";
            // 
            // lblSanitaryID
            // 
            resources.ApplyResources(lblSanitaryID, "lblSanitaryID");
            lblSanitaryID.Name = "lblSanitaryID";
            // 
            // lblInletId
            // 
            resources.ApplyResources(lblInletId, "lblInletId");
            lblInletId.Name = "lblInletId";
            // 
            // lblStreet
            // 
            resources.ApplyResources(lblStreet, "lblStreet");
            lblStreet.Name = "lblStreet";
            // 
            // lblPlanningState
            // 
            resources.ApplyResources(lblPlanningState, "lblPlanningState");
            lblPlanningState.Name = "lblPlanningState";
            // 
            // lblFlowPattern
            // 
            resources.ApplyResources(lblFlowPattern, "lblFlowPattern");
            lblFlowPattern.Name = "lblFlowPattern";
            // 
            // mainTabControl
            // 
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
            this.mainTabControl.Controls.Add(this.tbCommon);
            this.mainTabControl.Controls.Add(this.tbLocation);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            // 
            // tbCommon
            // 
            resources.ApplyResources(this.tbCommon, "tbCommon");
            this.tbCommon.Controls.Add(this.gbEmptying);
            this.tbCommon.Controls.Add(this.gbDischargeLimitation);
            this.tbCommon.Controls.Add(this.pnlVolume1);
            this.tbCommon.Controls.Add(this.gbInfiltration2);
            this.tbCommon.Controls.Add(this.gbInfiltration1);
            this.tbCommon.Controls.Add(this.gbOverflow);
            this.tbCommon.Controls.Add(this.pnlVolume2);
            this.tbCommon.Controls.Add(this.gbRunoff);
            this.tbCommon.Controls.Add(this.cmbType);
            this.tbCommon.Controls.Add(this.lblType);
            this.tbCommon.Name = "tbCommon";
            this.tbCommon.UseVisualStyleBackColor = true;
            // 
            // gbEmptying
            // 
            resources.ApplyResources(this.gbEmptying, "gbEmptying");
            this.gbEmptying.Controls.Add(this.chkEmptyingDuringRain);
            this.gbEmptying.Controls.Add(this.pnlSourceDirect);
            this.gbEmptying.Controls.Add(this.lblSourceDirect);
            this.gbEmptying.Controls.Add(this.pnlSourceInhabitants);
            this.gbEmptying.Controls.Add(this.lblSourceInhabitants);
            this.gbEmptying.Controls.Add(this.cmbFlowPattern);
            this.gbEmptying.Controls.Add(this.btnEditFlowPatterns);
            this.gbEmptying.Controls.Add(lblFlowPattern);
            this.gbEmptying.Controls.Add(this.cmbEmptyingType);
            this.gbEmptying.Controls.Add(this.label17);
            this.gbEmptying.Name = "gbEmptying";
            this.gbEmptying.TabStop = false;
            // 
            // chkEmptyingDuringRain
            // 
            resources.ApplyResources(this.chkEmptyingDuringRain, "chkEmptyingDuringRain");
            this.chkEmptyingDuringRain.Name = "chkEmptyingDuringRain";
            this.chkEmptyingDuringRain.UseVisualStyleBackColor = true;
            // 
            // pnlSourceDirect
            // 
            resources.ApplyResources(this.pnlSourceDirect, "pnlSourceDirect");
            this.pnlSourceDirect.Controls.Add(this.label18);
            this.pnlSourceDirect.Controls.Add(this.nmEmptyingDirect);
            this.pnlSourceDirect.Controls.Add(this.lblInflowDirect);
            this.pnlSourceDirect.Name = "pnlSourceDirect";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // nmEmptyingDirect
            // 
            resources.ApplyResources(this.nmEmptyingDirect, "nmEmptyingDirect");
            this.nmEmptyingDirect.Max = ((object)(1000000D));
            this.nmEmptyingDirect.Min = ((object)(-1000000D));
            this.nmEmptyingDirect.Name = "nmEmptyingDirect";
            this.nmEmptyingDirect.Precision = -1;
            this.nmEmptyingDirect.Value = null;
            // 
            // lblInflowDirect
            // 
            resources.ApplyResources(this.lblInflowDirect, "lblInflowDirect");
            this.lblInflowDirect.Name = "lblInflowDirect";
            // 
            // lblSourceDirect
            // 
            resources.ApplyResources(this.lblSourceDirect, "lblSourceDirect");
            this.lblSourceDirect.Name = "lblSourceDirect";
            // 
            // pnlSourceInhabitants
            // 
            resources.ApplyResources(this.pnlSourceInhabitants, "pnlSourceInhabitants");
            this.pnlSourceInhabitants.Controls.Add(this.nmInhabitantWaterConsumption);
            this.pnlSourceInhabitants.Controls.Add(this.lblInhabitantWaterConsumption);
            this.pnlSourceInhabitants.Controls.Add(this.lblInhabitantWaterConsumptionUnit);
            this.pnlSourceInhabitants.Controls.Add(this.nmInhabitants);
            this.pnlSourceInhabitants.Controls.Add(this.lblInhabitants);
            this.pnlSourceInhabitants.Name = "pnlSourceInhabitants";
            // 
            // nmInhabitantWaterConsumption
            // 
            resources.ApplyResources(this.nmInhabitantWaterConsumption, "nmInhabitantWaterConsumption");
            this.nmInhabitantWaterConsumption.Max = ((object)(1000000D));
            this.nmInhabitantWaterConsumption.Min = ((object)(-1000000D));
            this.nmInhabitantWaterConsumption.Name = "nmInhabitantWaterConsumption";
            this.nmInhabitantWaterConsumption.Precision = -1;
            this.nmInhabitantWaterConsumption.Value = null;
            // 
            // lblInhabitantWaterConsumption
            // 
            resources.ApplyResources(this.lblInhabitantWaterConsumption, "lblInhabitantWaterConsumption");
            this.lblInhabitantWaterConsumption.Name = "lblInhabitantWaterConsumption";
            // 
            // lblInhabitantWaterConsumptionUnit
            // 
            resources.ApplyResources(this.lblInhabitantWaterConsumptionUnit, "lblInhabitantWaterConsumptionUnit");
            this.lblInhabitantWaterConsumptionUnit.Name = "lblInhabitantWaterConsumptionUnit";
            // 
            // nmInhabitants
            // 
            resources.ApplyResources(this.nmInhabitants, "nmInhabitants");
            this.nmInhabitants.Max = ((object)(1000000D));
            this.nmInhabitants.Min = ((object)(-1000000D));
            this.nmInhabitants.Name = "nmInhabitants";
            this.nmInhabitants.Precision = -1;
            this.nmInhabitants.Value = null;
            // 
            // lblInhabitants
            // 
            resources.ApplyResources(this.lblInhabitants, "lblInhabitants");
            this.lblInhabitants.Name = "lblInhabitants";
            // 
            // lblSourceInhabitants
            // 
            resources.ApplyResources(this.lblSourceInhabitants, "lblSourceInhabitants");
            this.lblSourceInhabitants.Name = "lblSourceInhabitants";
            // 
            // cmbFlowPattern
            // 
            resources.ApplyResources(this.cmbFlowPattern, "cmbFlowPattern");
            this.cmbFlowPattern.CanNullValue = true;
            this.cmbFlowPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlowPattern.FormattingEnabled = true;
            this.cmbFlowPattern.Name = "cmbFlowPattern";
            this.cmbFlowPattern.UniqueValues = false;
            // 
            // btnEditFlowPatterns
            // 
            resources.ApplyResources(this.btnEditFlowPatterns, "btnEditFlowPatterns");
            this.btnEditFlowPatterns.Name = "btnEditFlowPatterns";
            this.btnEditFlowPatterns.UseVisualStyleBackColor = true;
            // 
            // cmbEmptyingType
            // 
            resources.ApplyResources(this.cmbEmptyingType, "cmbEmptyingType");
            this.cmbEmptyingType.CanNullValue = false;
            this.cmbEmptyingType.Domain = null;
            this.cmbEmptyingType.DomainNamesFilter = null;
            this.cmbEmptyingType.DomainValuesFilter = null;
            this.cmbEmptyingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmptyingType.FormattingEnabled = true;
            this.cmbEmptyingType.MaxViewNames = 8;
            this.cmbEmptyingType.Name = "cmbEmptyingType";
            this.cmbEmptyingType.SelectedDomainIndex = -1;
            this.cmbEmptyingType.SelectedDomainName = null;
            this.cmbEmptyingType.SelectedDomainValue = null;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // gbDischargeLimitation
            // 
            resources.ApplyResources(this.gbDischargeLimitation, "gbDischargeLimitation");
            this.gbDischargeLimitation.Controls.Add(this.label15);
            this.gbDischargeLimitation.Controls.Add(this.numCalculatedThrottleFlowRate);
            this.gbDischargeLimitation.Controls.Add(this.label16);
            this.gbDischargeLimitation.Controls.Add(this.label11);
            this.gbDischargeLimitation.Controls.Add(this.numMinThrottleFlowRate);
            this.gbDischargeLimitation.Controls.Add(this.label12);
            this.gbDischargeLimitation.Controls.Add(this.label13);
            this.gbDischargeLimitation.Controls.Add(this.numMaxCatchmentYieldFactor);
            this.gbDischargeLimitation.Controls.Add(this.label14);
            this.gbDischargeLimitation.Name = "gbDischargeLimitation";
            this.gbDischargeLimitation.TabStop = false;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // numCalculatedThrottleFlowRate
            // 
            resources.ApplyResources(this.numCalculatedThrottleFlowRate, "numCalculatedThrottleFlowRate");
            this.numCalculatedThrottleFlowRate.Max = ((object)(100000D));
            this.numCalculatedThrottleFlowRate.Min = ((object)(-100000D));
            this.numCalculatedThrottleFlowRate.Name = "numCalculatedThrottleFlowRate";
            this.numCalculatedThrottleFlowRate.Precision = 1;
            this.numCalculatedThrottleFlowRate.ReadOnly = true;
            this.numCalculatedThrottleFlowRate.Value = null;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // numMinThrottleFlowRate
            // 
            resources.ApplyResources(this.numMinThrottleFlowRate, "numMinThrottleFlowRate");
            this.numMinThrottleFlowRate.Max = ((object)(100000D));
            this.numMinThrottleFlowRate.Min = ((object)(-100000D));
            this.numMinThrottleFlowRate.Name = "numMinThrottleFlowRate";
            this.numMinThrottleFlowRate.Precision = -1;
            this.numMinThrottleFlowRate.Value = null;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // numMaxCatchmentYieldFactor
            // 
            resources.ApplyResources(this.numMaxCatchmentYieldFactor, "numMaxCatchmentYieldFactor");
            this.numMaxCatchmentYieldFactor.Max = ((object)(100000D));
            this.numMaxCatchmentYieldFactor.Min = ((object)(-100000D));
            this.numMaxCatchmentYieldFactor.Name = "numMaxCatchmentYieldFactor";
            this.numMaxCatchmentYieldFactor.Precision = -1;
            this.numMaxCatchmentYieldFactor.Value = null;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // pnlVolume1
            // 
            resources.ApplyResources(this.pnlVolume1, "pnlVolume1");
            this.pnlVolume1.Controls.Add(this.numVol1);
            this.pnlVolume1.Controls.Add(this.label2);
            this.pnlVolume1.Controls.Add(this.lblVol1);
            this.pnlVolume1.Name = "pnlVolume1";
            // 
            // numVol1
            // 
            resources.ApplyResources(this.numVol1, "numVol1");
            this.numVol1.Max = ((object)(100000D));
            this.numVol1.Min = ((object)(-100000D));
            this.numVol1.Name = "numVol1";
            this.numVol1.Precision = -1;
            this.numVol1.Value = null;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblVol1
            // 
            resources.ApplyResources(this.lblVol1, "lblVol1");
            this.lblVol1.Name = "lblVol1";
            // 
            // gbInfiltration2
            // 
            resources.ApplyResources(this.gbInfiltration2, "gbInfiltration2");
            this.gbInfiltration2.Controls.Add(this.pnlEvaporationFactor);
            this.gbInfiltration2.Controls.Add(this.pnlHydraulicConductivity);
            this.gbInfiltration2.Controls.Add(this.label7);
            this.gbInfiltration2.Controls.Add(this.numArea2);
            this.gbInfiltration2.Controls.Add(this.lblAreaDitch);
            this.gbInfiltration2.Name = "gbInfiltration2";
            this.gbInfiltration2.TabStop = false;
            // 
            // pnlEvaporationFactor
            // 
            resources.ApplyResources(this.pnlEvaporationFactor, "pnlEvaporationFactor");
            this.pnlEvaporationFactor.Controls.Add(this.numEvaporationFactor);
            this.pnlEvaporationFactor.Controls.Add(this.lblEvaporationFactor);
            this.pnlEvaporationFactor.Name = "pnlEvaporationFactor";
            // 
            // numEvaporationFactor
            // 
            resources.ApplyResources(this.numEvaporationFactor, "numEvaporationFactor");
            this.numEvaporationFactor.DataType = FOG.Common.FogNumericControl.NumericType.Short;
            this.numEvaporationFactor.Max = ((object)(short.MaxValue));
            this.numEvaporationFactor.Min = ((object)(short.MinValue));
            this.numEvaporationFactor.Name = "numEvaporationFactor";
            this.numEvaporationFactor.Precision = -1;
            this.numEvaporationFactor.Value = null;
            // 
            // lblEvaporationFactor
            // 
            resources.ApplyResources(this.lblEvaporationFactor, "lblEvaporationFactor");
            this.lblEvaporationFactor.Name = "lblEvaporationFactor";
            // 
            // pnlHydraulicConductivity
            // 
            resources.ApplyResources(this.pnlHydraulicConductivity, "pnlHydraulicConductivity");
            this.pnlHydraulicConductivity.Controls.Add(this.label5);
            this.pnlHydraulicConductivity.Controls.Add(this.label6);
            this.pnlHydraulicConductivity.Controls.Add(this.numHydrConductivity2);
            this.pnlHydraulicConductivity.Name = "pnlHydraulicConductivity";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numHydrConductivity2
            // 
            resources.ApplyResources(this.numHydrConductivity2, "numHydrConductivity2");
            this.numHydrConductivity2.Max = ((object)(100000D));
            this.numHydrConductivity2.Min = ((object)(-100000D));
            this.numHydrConductivity2.Name = "numHydrConductivity2";
            this.numHydrConductivity2.Precision = -1;
            this.numHydrConductivity2.Value = null;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numArea2
            // 
            resources.ApplyResources(this.numArea2, "numArea2");
            this.numArea2.Max = ((object)(100000D));
            this.numArea2.Min = ((object)(-100000D));
            this.numArea2.Name = "numArea2";
            this.numArea2.Precision = -1;
            this.numArea2.Value = null;
            // 
            // lblAreaDitch
            // 
            resources.ApplyResources(this.lblAreaDitch, "lblAreaDitch");
            this.lblAreaDitch.Name = "lblAreaDitch";
            // 
            // gbInfiltration1
            // 
            resources.ApplyResources(this.gbInfiltration1, "gbInfiltration1");
            this.gbInfiltration1.Controls.Add(this.pnlDrainage);
            this.gbInfiltration1.Controls.Add(this.label4);
            this.gbInfiltration1.Controls.Add(this.numHydrConductivity1);
            this.gbInfiltration1.Controls.Add(this.lblHydraulicConductivity1);
            this.gbInfiltration1.Controls.Add(this.label3);
            this.gbInfiltration1.Controls.Add(this.numArea1);
            this.gbInfiltration1.Controls.Add(this.lblArea1);
            this.gbInfiltration1.Name = "gbInfiltration1";
            this.gbInfiltration1.TabStop = false;
            // 
            // pnlDrainage
            // 
            resources.ApplyResources(this.pnlDrainage, "pnlDrainage");
            this.pnlDrainage.Controls.Add(this.label9);
            this.pnlDrainage.Controls.Add(this.numPercentageDrainage);
            this.pnlDrainage.Controls.Add(this.label10);
            this.pnlDrainage.Name = "pnlDrainage";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numPercentageDrainage
            // 
            resources.ApplyResources(this.numPercentageDrainage, "numPercentageDrainage");
            this.numPercentageDrainage.DataType = FOG.Common.FogNumericControl.NumericType.Short;
            this.numPercentageDrainage.Max = ((object)(short.MaxValue));
            this.numPercentageDrainage.Min = ((object)(short.MinValue));
            this.numPercentageDrainage.Name = "numPercentageDrainage";
            this.numPercentageDrainage.Precision = -1;
            this.numPercentageDrainage.Value = null;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numHydrConductivity1
            // 
            resources.ApplyResources(this.numHydrConductivity1, "numHydrConductivity1");
            this.numHydrConductivity1.Max = ((object)(100000D));
            this.numHydrConductivity1.Min = ((object)(-100000D));
            this.numHydrConductivity1.Name = "numHydrConductivity1";
            this.numHydrConductivity1.Precision = -1;
            this.numHydrConductivity1.Value = null;
            // 
            // lblHydraulicConductivity1
            // 
            resources.ApplyResources(this.lblHydraulicConductivity1, "lblHydraulicConductivity1");
            this.lblHydraulicConductivity1.Name = "lblHydraulicConductivity1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numArea1
            // 
            resources.ApplyResources(this.numArea1, "numArea1");
            this.numArea1.Max = ((object)(100000D));
            this.numArea1.Min = ((object)(-100000D));
            this.numArea1.Name = "numArea1";
            this.numArea1.Precision = -1;
            this.numArea1.Value = null;
            // 
            // lblArea1
            // 
            resources.ApplyResources(this.lblArea1, "lblArea1");
            this.lblArea1.Name = "lblArea1";
            // 
            // gbOverflow
            // 
            resources.ApplyResources(this.gbOverflow, "gbOverflow");
            this.gbOverflow.Controls.Add(this.chkOverflowTroughToDitch);
            this.gbOverflow.Controls.Add(this.chkOverflowToSewer);
            this.gbOverflow.Name = "gbOverflow";
            this.gbOverflow.TabStop = false;
            // 
            // chkOverflowTroughToDitch
            // 
            resources.ApplyResources(this.chkOverflowTroughToDitch, "chkOverflowTroughToDitch");
            this.chkOverflowTroughToDitch.Name = "chkOverflowTroughToDitch";
            this.chkOverflowTroughToDitch.UseVisualStyleBackColor = true;
            // 
            // chkOverflowToSewer
            // 
            resources.ApplyResources(this.chkOverflowToSewer, "chkOverflowToSewer");
            this.chkOverflowToSewer.Name = "chkOverflowToSewer";
            this.chkOverflowToSewer.UseVisualStyleBackColor = true;
            // 
            // pnlVolume2
            // 
            resources.ApplyResources(this.pnlVolume2, "pnlVolume2");
            this.pnlVolume2.Controls.Add(this.label1);
            this.pnlVolume2.Controls.Add(this.numVol2);
            this.pnlVolume2.Controls.Add(this.lblVol2);
            this.pnlVolume2.Name = "pnlVolume2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numVol2
            // 
            resources.ApplyResources(this.numVol2, "numVol2");
            this.numVol2.Max = ((object)(100000D));
            this.numVol2.Min = ((object)(-100000D));
            this.numVol2.Name = "numVol2";
            this.numVol2.Precision = -1;
            this.numVol2.Value = null;
            // 
            // lblVol2
            // 
            resources.ApplyResources(this.lblVol2, "lblVol2");
            this.lblVol2.Name = "lblVol2";
            // 
            // gbRunoff
            // 
            resources.ApplyResources(this.gbRunoff, "gbRunoff");
            this.gbRunoff.Controls.Add(this.pnlDrainPipeElevation);
            this.gbRunoff.Controls.Add(this.pnlThrottleRunoff);
            this.gbRunoff.Controls.Add(this.btnDeleteConnection);
            this.gbRunoff.Controls.Add(this.txtInletId);
            this.gbRunoff.Controls.Add(this.chbSelectInletId);
            this.gbRunoff.Controls.Add(this.btnFindInletId);
            this.gbRunoff.Controls.Add(lblInletId);
            this.gbRunoff.Name = "gbRunoff";
            this.gbRunoff.TabStop = false;
            // 
            // pnlDrainPipeElevation
            // 
            resources.ApplyResources(this.pnlDrainPipeElevation, "pnlDrainPipeElevation");
            this.pnlDrainPipeElevation.Controls.Add(this.numDrainPipeElevation);
            this.pnlDrainPipeElevation.Controls.Add(this.label8);
            this.pnlDrainPipeElevation.Controls.Add(this.label19);
            this.pnlDrainPipeElevation.Name = "pnlDrainPipeElevation";
            // 
            // numDrainPipeElevation
            // 
            resources.ApplyResources(this.numDrainPipeElevation, "numDrainPipeElevation");
            this.numDrainPipeElevation.Max = ((object)(100000D));
            this.numDrainPipeElevation.Min = ((object)(-100000D));
            this.numDrainPipeElevation.Name = "numDrainPipeElevation";
            this.numDrainPipeElevation.Precision = -1;
            this.numDrainPipeElevation.Value = null;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // pnlThrottleRunoff
            // 
            resources.ApplyResources(this.pnlThrottleRunoff, "pnlThrottleRunoff");
            this.pnlThrottleRunoff.Controls.Add(this.numThrottleFlowRate);
            this.pnlThrottleRunoff.Controls.Add(this.lblUnitThrottleRunoff);
            this.pnlThrottleRunoff.Controls.Add(this.lblThrottleRunoff);
            this.pnlThrottleRunoff.Name = "pnlThrottleRunoff";
            // 
            // numThrottleFlowRate
            // 
            resources.ApplyResources(this.numThrottleFlowRate, "numThrottleFlowRate");
            this.numThrottleFlowRate.Max = ((object)(100000D));
            this.numThrottleFlowRate.Min = ((object)(-100000D));
            this.numThrottleFlowRate.Name = "numThrottleFlowRate";
            this.numThrottleFlowRate.Precision = -1;
            this.numThrottleFlowRate.Value = null;
            // 
            // lblUnitThrottleRunoff
            // 
            resources.ApplyResources(this.lblUnitThrottleRunoff, "lblUnitThrottleRunoff");
            this.lblUnitThrottleRunoff.Name = "lblUnitThrottleRunoff";
            // 
            // lblThrottleRunoff
            // 
            resources.ApplyResources(this.lblThrottleRunoff, "lblThrottleRunoff");
            this.lblThrottleRunoff.Name = "lblThrottleRunoff";
            // 
            // btnDeleteConnection
            // 
            resources.ApplyResources(this.btnDeleteConnection, "btnDeleteConnection");
            this.btnDeleteConnection.ImageList = this.imageList1;
            this.btnDeleteConnection.Name = "btnDeleteConnection";
            this.btnDeleteConnection.UseVisualStyleBackColor = true;
            this.btnDeleteConnection.Click += new System.EventHandler(this.btnDeleteConnection_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            this.imageList1.Images.SetKeyName(1, "select.png");
            this.imageList1.Images.SetKeyName(2, "delete.png");
            // 
            // txtInletId
            // 
            resources.ApplyResources(this.txtInletId, "txtInletId");
            this.txtInletId.Name = "txtInletId";
            // 
            // chbSelectInletId
            // 
            resources.ApplyResources(this.chbSelectInletId, "chbSelectInletId");
            this.chbSelectInletId.ImageList = this.imageList1;
            this.chbSelectInletId.Name = "chbSelectInletId";
            this.chbSelectInletId.UseVisualStyleBackColor = true;
            // 
            // btnFindInletId
            // 
            resources.ApplyResources(this.btnFindInletId, "btnFindInletId");
            this.btnFindInletId.ImageList = this.imageList1;
            this.btnFindInletId.Name = "btnFindInletId";
            this.btnFindInletId.UseVisualStyleBackColor = true;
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
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // tbLocation
            // 
            resources.ApplyResources(this.tbLocation, "tbLocation");
            this.tbLocation.Controls.Add(this.chbSelectOnMap);
            this.tbLocation.Controls.Add(this.labelYCoordinate);
            this.tbLocation.Controls.Add(this.labelXCoord);
            this.tbLocation.Controls.Add(this.numYCoordinate);
            this.tbLocation.Controls.Add(this.numXCoordinate);
            this.tbLocation.Controls.Add(lblPlanningState);
            this.tbLocation.Controls.Add(this.cmbPlanningState);
            this.tbLocation.Controls.Add(this.btnEditStreet);
            this.tbLocation.Controls.Add(lblStreet);
            this.tbLocation.Controls.Add(this.cmbStreet);
            this.tbLocation.Name = "tbLocation";
            this.tbLocation.UseVisualStyleBackColor = true;
            // 
            // chbSelectOnMap
            // 
            resources.ApplyResources(this.chbSelectOnMap, "chbSelectOnMap");
            this.chbSelectOnMap.ImageList = this.imageList1;
            this.chbSelectOnMap.Name = "chbSelectOnMap";
            this.chbSelectOnMap.UseVisualStyleBackColor = true;
            // 
            // labelYCoordinate
            // 
            resources.ApplyResources(this.labelYCoordinate, "labelYCoordinate");
            this.labelYCoordinate.Name = "labelYCoordinate";
            // 
            // labelXCoord
            // 
            resources.ApplyResources(this.labelXCoord, "labelXCoord");
            this.labelXCoord.Name = "labelXCoord";
            // 
            // numYCoordinate
            // 
            resources.ApplyResources(this.numYCoordinate, "numYCoordinate");
            this.numYCoordinate.Max = ((object)(1000000000D));
            this.numYCoordinate.Min = ((object)(-1000000000D));
            this.numYCoordinate.Name = "numYCoordinate";
            this.numYCoordinate.Precision = 3;
            this.numYCoordinate.Value = null;
            // 
            // numXCoordinate
            // 
            resources.ApplyResources(this.numXCoordinate, "numXCoordinate");
            this.numXCoordinate.Max = ((object)(1000000000D));
            this.numXCoordinate.Min = ((object)(-1000000000D));
            this.numXCoordinate.Name = "numXCoordinate";
            this.numXCoordinate.Precision = 3;
            this.numXCoordinate.Value = null;
            // 
            // cmbPlanningState
            // 
            resources.ApplyResources(this.cmbPlanningState, "cmbPlanningState");
            this.cmbPlanningState.CanNullValue = false;
            this.cmbPlanningState.Domain = null;
            this.cmbPlanningState.DomainNamesFilter = null;
            this.cmbPlanningState.DomainValuesFilter = null;
            this.cmbPlanningState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlanningState.FormattingEnabled = true;
            this.cmbPlanningState.MaxViewNames = 8;
            this.cmbPlanningState.Name = "cmbPlanningState";
            this.cmbPlanningState.SelectedDomainIndex = -1;
            this.cmbPlanningState.SelectedDomainName = null;
            this.cmbPlanningState.SelectedDomainValue = null;
            // 
            // btnEditStreet
            // 
            resources.ApplyResources(this.btnEditStreet, "btnEditStreet");
            this.btnEditStreet.Name = "btnEditStreet";
            this.btnEditStreet.UseVisualStyleBackColor = true;
            // 
            // cmbStreet
            // 
            resources.ApplyResources(this.cmbStreet, "cmbStreet");
            this.cmbStreet.CanNullValue = true;
            this.cmbStreet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStreet.FormattingEnabled = true;
            this.cmbStreet.Name = "cmbStreet";
            this.cmbStreet.Sorted = true;
            this.cmbStreet.UniqueValues = false;
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            // 
            // btnFindStormTreatment
            // 
            resources.ApplyResources(this.btnFindStormTreatment, "btnFindStormTreatment");
            this.btnFindStormTreatment.ImageList = this.imageList1;
            this.btnFindStormTreatment.Name = "btnFindStormTreatment";
            this.btnFindStormTreatment.UseVisualStyleBackColor = true;
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Editable = true;
            this.txtName.Name = "txtName";
            this.txtName.Value = "";
            // 
            // He7StormWaterTreatmentControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtComment);
            this.Controls.Add(lblComment);
            this.Controls.Add(this.btnFindStormTreatment);
            this.Controls.Add(this.txtName);
            this.Controls.Add(lblSanitaryID);
            this.Controls.Add(this.mainTabControl);
            this.Name = "He7StormWaterTreatmentControl";
            this.mainTabControl.ResumeLayout(false);
            this.tbCommon.ResumeLayout(false);
            this.tbCommon.PerformLayout();
            this.gbEmptying.ResumeLayout(false);
            this.gbEmptying.PerformLayout();
            this.pnlSourceDirect.ResumeLayout(false);
            this.pnlSourceDirect.PerformLayout();
            this.pnlSourceInhabitants.ResumeLayout(false);
            this.pnlSourceInhabitants.PerformLayout();
            this.gbDischargeLimitation.ResumeLayout(false);
            this.gbDischargeLimitation.PerformLayout();
            this.pnlVolume1.ResumeLayout(false);
            this.pnlVolume1.PerformLayout();
            this.gbInfiltration2.ResumeLayout(false);
            this.gbInfiltration2.PerformLayout();
            this.pnlEvaporationFactor.ResumeLayout(false);
            this.pnlEvaporationFactor.PerformLayout();
            this.pnlHydraulicConductivity.ResumeLayout(false);
            this.pnlHydraulicConductivity.PerformLayout();
            this.gbInfiltration1.ResumeLayout(false);
            this.gbInfiltration1.PerformLayout();
            this.pnlDrainage.ResumeLayout(false);
            this.pnlDrainage.PerformLayout();
            this.gbOverflow.ResumeLayout(false);
            this.pnlVolume2.ResumeLayout(false);
            this.pnlVolume2.PerformLayout();
            this.gbRunoff.ResumeLayout(false);
            this.gbRunoff.PerformLayout();
            this.pnlDrainPipeElevation.ResumeLayout(false);
            this.pnlDrainPipeElevation.PerformLayout();
            this.pnlThrottleRunoff.ResumeLayout(false);
            this.pnlThrottleRunoff.PerformLayout();
            this.tbLocation.ResumeLayout(false);
            this.tbLocation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Handles a point clicked on the map while chbSelectOnMap is active and writes its
        /// coordinates into the element.
        /// </summary>
        private class MapCoordinateReciever : FogMapCoordinateReciever
        {
            /// <summary>
            /// May be null, because the outer constructor accepts a null fogObject.
            /// </summary>
            private readonly IFogObject m_object;

            public MapCoordinateReciever(IFogObject stormwaterTreamentObject)
            {
                m_object = stormwaterTreamentObject;
            }

            protected override void ProcessMapPoint(ESRI.ArcGIS.Geometry.IPoint point)
            {
                // The null check skips map clicks when the control was built without an object.
                if (m_object != null)
                {
                    // Projects a copy of the clicked point into the element geometry's spatial
                    // reference, so the stored X and Y are in the element's coordinate system.
                    // Example: a click in map units is converted before XCoordinate is written.
                    IPoint convertedPoint = GeometryUtils.Project<IPoint>(GeometryUtils.CreateCopy(point), m_object.Geometry.SpatialReference);

                    // Values are written without validation. X is set before Y, so anything
                    // reacting to the first write still sees the old Y.
                    m_object.SetValueNoValidation("XCoordinate", convertedPoint.X);
                    m_object.SetValueNoValidation("YCoordinate", convertedPoint.Y);
                }
            }
        }

        #endregion


        #region Fields

        /// <summary>
        /// Created in the constructor, given its context in AfterInit for single-item editing, and
        /// disposed and nulled in Dispose.
        /// </summary>
        private MapCoordinateReciever m_coordinateReceiver;
        /// <summary>
        /// Only assigned in AfterInit during single-item editing; stays null otherwise.
        /// </summary>
        private FOG.Common.ApplicationContext m_context;

        /// <summary>
        /// Created in the constructor, initialised in OnLoad and disposed in Dispose.
        /// </summary>
        private List<FogParameterSetComboboxStrategy> m_parameterSetComboboxStrategies;

        /// <summary>
        /// Designer captions saved in the constructor; readonly so the values used to restore
        /// captions cannot be changed after construction.
        /// </summary>
        private readonly string lblVol1Text;
        private readonly string lblVol2Text;
        private readonly string gbRunoffText;
        private readonly string gbInfiltration1Text;
        private readonly string lblArea1Text;
        private readonly string chkOverflowToSewerText;

        private IContainer components;
        private TabControl mainTabControl;
        private TabPage tbCommon;
        private TabPage tbLocation;
        private FogNumericControl numVol1;
        private Label lblType;
        private FOGDomainControl cmbType;
        private Label lblVol1;
        private Label lblVol2;
        private FogNumericControl numVol2;
        private GroupBox gbRunoff;
        private TextBox txtComment;
        private Button btnFindStormTreatment;
        private FOGTextControl txtName;
        private ImageList imageList1;
        protected Button btnDeleteConnection;
        protected TextBox txtInletId;
        protected CheckBox chbSelectInletId;
        protected Button btnFindInletId;
        private FogNumericControl numThrottleFlowRate;
        private Label lblThrottleRunoff;
        private Label lblUnitThrottleRunoff;
        private Panel pnlVolume2;
        private Panel pnlThrottleRunoff;
        private Label label2;
        private Label label1;
        private GroupBox gbOverflow;
        private CheckBox chkOverflowTroughToDitch;
        private CheckBox chkOverflowToSewer;
        private GroupBox gbInfiltration1;
        private Label label3;
        private FogNumericControl numArea1;
        private Label lblArea1;
        private GroupBox gbInfiltration2;
        private Label label5;
        private FogNumericControl numHydrConductivity2;
        private Label label6;
        private Label label7;
        private FogNumericControl numArea2;
        private Label lblAreaDitch;
        private Label label4;
        private FogNumericControl numHydrConductivity1;
        private Label lblHydraulicConductivity1;
        private Panel pnlDrainage;
        private Label label9;
        private FogNumericControl numPercentageDrainage;
        private Label label10;
        private Button btnEditStreet;
        private FOGTableFieldControl cmbStreet;
        private FOGDomainControl cmbPlanningState;
        private CheckBox chbSelectOnMap;
        private Label labelYCoordinate;
        private Label labelXCoord;
        private FogNumericControl numYCoordinate;
        private FogNumericControl numXCoordinate;
        private Panel pnlVolume1;
        private GroupBox gbDischargeLimitation;
        private Label label11;
        private FogNumericControl numMinThrottleFlowRate;
        private Label label12;
        private Label label13;
        private FogNumericControl numMaxCatchmentYieldFactor;
        private Label label14;
        private Label label15;
        private FogNumericControl numCalculatedThrottleFlowRate;
        private Label label16;
        private Panel pnlEvaporationFactor;
        private FogNumericControl numEvaporationFactor;
        private Label lblEvaporationFactor;
        private Panel pnlHydraulicConductivity;
        private GroupBox gbEmptying;
        private FOGDomainControl cmbEmptyingType;
        private Label label17;
        protected FOGTableFieldControl cmbFlowPattern;
        private Button btnEditFlowPatterns;
        private Panel pnlSourceDirect;
        private Label label18;
        private FogNumericControl nmEmptyingDirect;
        private Label lblInflowDirect;
        private Label lblSourceDirect;
        private Panel pnlSourceInhabitants;
        private FogNumericControl nmInhabitantWaterConsumption;
        private Label lblInhabitantWaterConsumption;
        private Label lblInhabitantWaterConsumptionUnit;
        private FogNumericControl nmInhabitants;
        private Label lblInhabitants;
        private Label lblSourceInhabitants;
        private CheckBox chkEmptyingDuringRain;
        private Panel pnlDrainPipeElevation;
        private FogNumericControl numDrainPipeElevation;
        private Label label8;
        private Label label19;
        #endregion
    }
}
