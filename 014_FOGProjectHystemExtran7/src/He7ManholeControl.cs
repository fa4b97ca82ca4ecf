/*
 * Edits the attributes of one manhole object, or of a group of them, in a tabbed WinForms control.
 * The constructor binds each editor control to a named object property through control strategies
 * and then calls Init. OnLoad sets up the risk-class combobox and, for a single object, fills the
 * sewage-treatment pollutant grid. AfterInit limits the coordinate fields to the spatial reference
 * domain and disables or hides controls when the object is associated with a Basin, Soakaway or
 * Outlet. The IFogStructureEvents handlers make the same changes while the dialog is open, and a
 * nested map receiver writes a clicked point into the object's X and Y coordinates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.Objects.Manhole;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ManholeSewageTreatment;
using FOG.Project.Objects;
using FOG.Project.SpecificObjects.Parameters;
using FogHeInterfaces;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Implements IFogStructureEvents so that creating or deleting a Basin, Soakaway or Outlet
    /// changes which controls are usable, without reopening the control.
    /// </summary>
    internal sealed class He7ManholeControl : FogObjectControl, IFogStructureEvents
    {
        /// <summary>
        /// Read once from the project's input settings in the constructor. It decides whether the
        /// hydraulic-condition tab is shown for manholes that are not outlets.
        /// </summary>
        private readonly bool m_showExtensions;
        /// <summary>
        /// Gets its grid and column bindings in the parameterless constructor, but its structure,
        /// dataset and values only in OnLoad, and only when a single item is edited.
        /// </summary>
        private readonly He7SewageTreatmentGridStrategy m_gridStrategy;
        /// <summary>
        /// Created in InitializeParameterComboboxStrategies, initialized in OnLoad and disposed in
        /// Dispose.
        /// </summary>
        private FogParameterSetComboboxStrategy m_riskClassComboboxStrategy;
        /// <summary>
        /// Stays null until AfterInit runs in single-item mode, which creates it and hands it to
        /// the coordinate receiver.
        /// </summary>
        private FOG.Common.ApplicationContext m_context;
        private MapCoordinateReciever m_coordinateReceiver;

        private IContainer components;
        private Button btnFindNode;
        private TextBox txtNodeId;
        private TabControl mainTabControl;
        private TabPage tpLocation;
        private TabPage tpManhole;
        private FogNumericControl nmTopLevel;
        private FogNumericControl nmSurfaceLevel;
        private FogNumericControl nmBottomLevel;
        private FOGDomainControl cmbSewerType;
        private CheckBox chbPressureTight;
        private FogNumericControl nmOverflowArea;
        private FogNumericControl nmSurfaceArea;
        private FOGTableFieldControl cmbStreet;
        private FogNumericControl numDiameter;
        private Label labelYCoordinate;
        private Label labelXCoord;
        private FogNumericControl numYCoordinate;
        private FogNumericControl numXCoordinate;
        private FOGDomainControl cmbPlanningState;
        private TabPage tpHydraulicCondition;
        private Label lblRiskClass;
        private Label lbAllowedFloodingFrequency;
        private Label label2;
        private FogNumericControl nmAllowedFloodingFrequency;
        private Label lbAllowedOverflowFrequency;
        private Label lblUnitAhaRainfallIntensityFrequency;
        private FogNumericControl nmAllowedOverflowFrequency;
        private Label lbAllowedOverflowVolume;
        private Label label3;
        private FogNumericControl nmAllowedOverflowVolume;
        private Label lbReferenceLevel;
        private Label label4;
        private FogNumericControl nmReferenceLevel;
        private TabPage tb2D;
        private Panel panel2dFields;
        private FogNumericControl numInflowCapacity;
        private Label lblInfowCapacity;
        private CheckBox cbCoupling2DManhole;
        private TextBox txtRemark;
        private CheckBox chbSelectOnMap;
        private ImageList imageList;
        private CheckBox chkTopLevelMeasured;
        private CheckBox chkBottomLevelMeasured;
        private CheckBox chkSurfaceLevelMeasured;
        private TabPage tbAdditionalText;
        private TextBox txtAdditionalText2;
        private TextBox txtAdditionalText1;
        private Label lbAdditionalText2;
        private Label lbAdditionalText1;
        private Label label5;
        private Label label6;
        private FogNumericControl numIgnoreOverflowThreshold;
        private CheckBox chkSpecialManhole;
        private TabPage tpSewageTreatment;
        private CheckBox chkSewageTreatment;
        private DataGridView dgvPollutants;
        private DataGridViewTextBoxColumn colPollutantName;
        private DataGridViewComboBoxColumn colType;
        private DataGridViewTextBoxColumn colExpression;
        private Panel panelTreatment;
        private FOGTableFieldControl cmbRiskClass;
        private Button btnEditRiskClass;

        public He7ManholeControl()
        {
            InitializeComponent();

            // The grid must be assigned before the BindToColumn calls below, which attach columns
            // of that grid.
            m_gridStrategy = new He7SewageTreatmentGridStrategy
            {
                DataGrid = dgvPollutants
            };

            // Each designer column is tied to one property of a list item. The pollutant-name
            // column is frozen and read-only in the designer, so only type and expression can be
            // edited.
            m_gridStrategy.BindToColumn(colPollutantName, listItem => listItem.PollutantName, new FogSpecialObjectTableStringColumn());
            m_gridStrategy.BindToColumn(colExpression, listItem => listItem.Expression, new FogSpecialObjectTableStringColumn());
            m_gridStrategy.BindToColumn(colType, listItem => listItem.Type, new He7SewageTreatmentTypeColumn());

            const FogHelpCodes helpCode = FogHelpCodes.InfoManhole;

            ControlHelpCode = helpCode;

            // The designer creates both lookup comboboxes as DropDownList. They are switched to
            // DropDown with SuggestAppend so that typing completes against the loaded list items.
            cmbStreet.DropDownStyle = ComboBoxStyle.DropDown;
            cmbStreet.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbStreet.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbRiskClass.DropDownStyle = ComboBoxStyle.DropDown;
            cmbRiskClass.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbRiskClass.AutoCompleteSource = AutoCompleteSource.ListItems;


            // Sets the starting state that cbCoupling2DManhole_CheckedChanged keeps in sync
            // afterwards: the inflow capacity can be edited only while 2D coupling is checked.
            numInflowCapacity.Enabled = cbCoupling2DManhole.Checked;
        }

        /// <summary>
        /// Casts m_object, so it throws InvalidCastException if the bound object is not a
        /// He7ManholeObject.
        /// </summary>
        private He7ManholeSewageTreatmentDataset SewageTreatmentDataset => ((He7ManholeObject)m_object).SewageTreatmentDataset;

        /// <summary>
        /// Chains to the parameterless constructor so that every designer control exists before a
        /// strategy refers to it. Each string must match a property name of the manhole object.
        /// </summary>
        public He7ManholeControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            m_context = null;
            InitializeControlBindingToElement(objectGroupFactory, groupName);
            AddControlStrategy(new FogDataControlStrategy("ManholeID", FogObjectPropertyType.String, txtNodeId));
            AddControlStrategy(new FogDataControlStrategy("Remark", FogObjectPropertyType.String, txtRemark));
            AddControlStrategy(new FogDataControlStrategy("AdditionalText1", FogObjectPropertyType.String, txtAdditionalText1));
            AddControlStrategy(new FogDataControlStrategy("AdditionalText2", FogObjectPropertyType.String, txtAdditionalText2));
            AddControlStrategy(new FogDataControlStrategy("TopLevel", FogObjectPropertyType.Double, nmTopLevel));
            AddControlStrategy(new FogDataControlStrategy("TopStatus", FogObjectPropertyType.Boolean, chkTopLevelMeasured));
            AddControlStrategy(new FogDataControlStrategy("BottomLevel", FogObjectPropertyType.Double, nmBottomLevel));
            AddControlStrategy(new FogDataControlStrategy("BottomStatus", FogObjectPropertyType.Boolean, chkBottomLevelMeasured));
            AddControlStrategy(new FogDataControlStrategy("SurfaceLevel", FogObjectPropertyType.Double, nmSurfaceLevel));
            AddControlStrategy(new FogDataControlStrategy("SurfaceLevelStatus", FogObjectPropertyType.Boolean, chkSurfaceLevelMeasured));
            AddControlStrategy(new FogDataControlStrategy("OverflowArea", FogObjectPropertyType.Double, nmOverflowArea));
            AddControlStrategy(new FogDataControlStrategy("PlanningState", FogObjectPropertyType.Domain, cmbPlanningState));
            AddControlStrategy(new FogDataControlStrategy("NetworkType", FogObjectPropertyType.Domain, cmbSewerType));
            // Street and RiskClass are field-typed bindings whose choices come from a lookup
            // source; RiskClass uses the same element name as the risk-class combobox strategy.
            AddControlStrategy(new FogDataControlStrategy("Street", FogObjectPropertyType.Field, cmbStreet) { Lookup = new FogControlLookupSource("Streets") });
            AddControlStrategy(new FogDataControlStrategy("SurfaceArea", FogObjectPropertyType.Double, nmSurfaceArea));
            AddControlStrategy(new FogDataControlStrategy("PressureTight", FogObjectPropertyType.Boolean, chbPressureTight));
            // Binds btnFindNode to a find action keyed on ManholeID in the Manhole group.
            AddControlStrategy(new FogFindControlStrategy("ManholeID", "Manhole", btnFindNode));
            AddControlStrategy(new FogDataControlStrategy("Diameter", FogObjectPropertyType.Integer, numDiameter));
            AddControlStrategy(new FogDataControlStrategy("SpecialManhole", FogObjectPropertyType.Boolean, chkSpecialManhole));
            AddControlStrategy(new FogDataControlStrategy("RiskClass", FogObjectPropertyType.Field, cmbRiskClass) { Lookup = new FogControlLookupSource("Risikoklasse") });
            AddControlStrategy(new FogDataControlStrategy("AllowedOverflowFrequency", FogObjectPropertyType.Double, nmAllowedOverflowFrequency));
            AddControlStrategy(new FogDataControlStrategy("AllowedFloodingFrequency", FogObjectPropertyType.Double, nmAllowedFloodingFrequency));
            AddControlStrategy(new FogDataControlStrategy("AllowedOverflowVolume", FogObjectPropertyType.Double, nmAllowedOverflowVolume));
            AddControlStrategy(new FogDataControlStrategy("IgnoreOverflowThreshold", FogObjectPropertyType.Double, numIgnoreOverflowThreshold));
            AddControlStrategy(new FogDataControlStrategy("ReferenceLevel", FogObjectPropertyType.Double, nmReferenceLevel));
            AddControlStrategy(new FogDataControlStrategy("Coupling2D", FogObjectPropertyType.Boolean, cbCoupling2DManhole));
            AddControlStrategy(new FogDataControlStrategy("QmaxToSewer", FogObjectPropertyType.Double, numInflowCapacity));
            AddControlStrategy(new FogDataControlStrategy("XCoordinate", FogObjectPropertyType.Double, numXCoordinate));
            AddControlStrategy(new FogDataControlStrategy("YCoordinate", FogObjectPropertyType.Double, numYCoordinate));
            AddControlStrategy(new FogDataControlStrategy("SewageTreatment", FogObjectPropertyType.Boolean, chkSewageTreatment));

            // With no object there is no ID to edit or search for, so the ID box and the find
            // button are turned off.
            if (fogObject == null)
            {
                txtNodeId.Enabled = false;
                btnFindNode.Enabled = false;
            }

            // The risk-class strategy is only built here; OnLoad calls its Initialize.
            InitializeParameterComboboxStrategies();

            Init(fogObject);

            // The receiver gets the same object that was passed to Init. When that object is null,
            // ProcessMapPoint ignores every point.
            m_coordinateReceiver = new MapCoordinateReciever(fogObject)
            {
                ToolButton = chbSelectOnMap
            };

            // Casts the input settings to IHe7InputSettings, so settings of another type throw
            // here.
            m_showExtensions = ((IHe7InputSettings)Structure.Project.SettingsManager.InputSettings).ShowExtensions;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_riskClassComboboxStrategy.Initialize();

            // In single-item mode the object first refreshes its coordinates and its allowed
            // overflow and flooding frequencies. The grid is then configured, initialized, given
            // the manhole ID and only after that asked to load its values.
            if (IsSingleItemEditing)
            {
                ((He7ManholeObject)m_object).SetCoordinates();
                ((He7ManholeObject)m_object).UpdateAllowedOverflowAndFloodingFrequency();

                IFogStructure structure = ObjectGroupFactory.Project.Structure;
                m_gridStrategy.Structure = structure;
                m_gridStrategy.LookupInitializer = new FogTableColumnLookupStructureInitializer { Structure = structure };
                m_gridStrategy.SewageTreatmentDataset = SewageTreatmentDataset;
                m_gridStrategy.Initialize();
                m_gridStrategy.ManholeId = m_object.GetValue<string>("ManholeID");
                m_gridStrategy.UpdateValues();
                // Shows or hides the pollutant grid to match the loaded SewageTreatment flag.
                UpdateTreatmentEnabled();
            }
            else
            {
                // In group editing the grid is never set up; the two read-only frequency fields
                // are filled from whatever risk class the combobox shows.
                UpdateRiskClassValuesDuringGroupEditing();
            }
        }

        /// <summary>
        /// The coordinate receiver is disposed whether or not disposing is true. The risk-class
        /// strategy is disposed only when disposing is true and components exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_coordinateReceiver?.Dispose();
            m_coordinateReceiver = null;

            if (disposing && (components != null))
            {
                components.Dispose();
                m_riskClassComboboxStrategy?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Implementation of IFogStructureEvents

        /// <summary>
        /// Group names are compared as exact strings. Any of the three structure types disables the
        /// manhole-only fields; an Outlet also hides the hydraulic tab and the inflow capacity.
        /// </summary>
        public void OnStructureObjectCreate(IFogObject structureObject)
        {
            if (structureObject.Group.GroupName == "Basin"
                || structureObject.Group.GroupName == "Soakaway"
                || structureObject.Group.GroupName == "Outlet")
            {
                SetPureManholeControlsEnabled(false);
            }
            if (structureObject.Group.GroupName == "Outlet")
            {
                SetHydraulicConditionExtensionVisible(false);
                Set2DInflowCapacityVisible(false);
            }
        }

        /// <summary>
        /// Reverses OnStructureObjectCreate. The hydraulic tab comes back only if m_showExtensions
        /// allows it, not unconditionally.
        /// </summary>
        public void OnStructureObjectDelete(IFogObject structureObject)
        {
            if (structureObject.Group.GroupName == "Basin"
                || structureObject.Group.GroupName == "Soakaway"
                || structureObject.Group.GroupName == "Outlet")
            {
                SetPureManholeControlsEnabled(true);
            }
            if (structureObject.Group.GroupName == "Outlet")
            {
                SetHydraulicConditionExtensionVisible(m_showExtensions);
                Set2DInflowCapacityVisible(true);
            }
        }

        #endregion

        /// <summary>
        /// Turns the fields that apply only to a plain manhole on or off as a set.
        /// </summary>
        private void SetPureManholeControlsEnabled(bool enabled)
        {
            nmTopLevel.Enabled = chkTopLevelMeasured.Enabled = enabled;
            numDiameter.Enabled = enabled;
            chbPressureTight.Enabled = enabled;
            cmbSewerType.Enabled = enabled;

            nmOverflowArea.Enabled = enabled;
            // Surface area stays editable while 2D coupling is checked, even when the other fields
            // are disabled. For example, enabled=false with coupling checked leaves nmSurfaceArea
            // enabled and the rest disabled.
            bool nmExpression = enabled || cbCoupling2DManhole.Checked;
            nmSurfaceArea.Enabled = nmExpression;
        }

        #region Overrides of FogObjectControl

        /// <summary>
        /// Runs only in single-item mode for the map-related setup. In group editing it just locks
        /// the coordinate fields, since the objects have different positions.
        /// </summary>
        public override void AfterInit()
        {
            UpdateStatusCheckboxesEnabledState();
            if (IsSingleItemEditing)
            {
                // Reads the XY domain of the Manhole feature class's spatial reference. These
                // bounds replace the designer's ±1e9 limits so that typed coordinates stay inside
                // the domain.
                double xMin, xMax, yMin, yMax;
                ((IGeoDataset)((IFogDbContext<IFogElement>)Structure)["Manhole"].ESRIFeatureClass).SpatialReference.GetDomain(out xMin, out xMax, out yMin, out yMax);

                numXCoordinate.Min = xMin;
                numXCoordinate.Max = xMax;
                numYCoordinate.Min = yMin;
                numYCoordinate.Max = yMax;
                
                m_context = new FOG.Common.ApplicationContext(Structure.Application);
                // Applies the same disabling as OnStructureObjectCreate to associations that
                // already exist when the control opens.
                if (m_object.HasAnyAssociationFromList(new[] { "Basin", "Soakaway", "Outlet" }))
                {
                    SetPureManholeControlsEnabled(false);
                }

                // The geometry is cast to IPoint, so a manhole with a non-point geometry throws
                // here.
                IPoint objectPoint = (IPoint)m_object.Geometry;
                numXCoordinate.Value = objectPoint.X;
                numYCoordinate.Value = objectPoint.Y;

                if (m_object.HasAnyAssociationFromList(new[] { "Outlet" }))
                {
                    SetHydraulicConditionExtensionVisible(false);
                    Set2DInflowCapacityVisible(false);
                }
                else
                {
                    SetHydraulicConditionExtensionVisible(m_showExtensions);
                    Set2DInflowCapacityVisible(true);
                }

                // The context must be assigned before Initialize, because it is created earlier in
                // this same branch.
                m_coordinateReceiver.Context = m_context;
                m_coordinateReceiver.Initialize();
            }
            else
            {
                // If multi edit, all tabs must be visible so no SetHydraulicConditionExtensionVisible(true);
                numXCoordinate.Enabled = false;
                numYCoordinate.Enabled = false;
            }

            // The base implementation runs last, after the enabled and visible states above have
            // been set.
            base.AfterInit();
        }

        private void SetHydraulicConditionExtensionVisible(bool visible)
        {
            SetTabVisible(tpHydraulicCondition, visible);
        }

        private void Set2DInflowCapacityVisible(bool visible)
        {
            numInflowCapacity.Visible = lblInfowCapacity.Visible = visible;
        }

        #endregion

        /// <summary>
        /// Hides a tab by removing it from TabPages and shows it by adding it back. Add appends, so
        /// a restored page goes to the end of the tab row, not back to its designer position. Both
        /// paths check Contains first, so repeated calls do nothing.
        /// </summary>
        private void SetTabVisible(TabPage tb, bool visible)
        {
            if (!visible)
            {
                if (mainTabControl.TabPages.Contains(tb))
                {
                    mainTabControl.TabPages.Remove(tb);
                }
            }
            else if (!mainTabControl.TabPages.Contains(tb))
            {
                mainTabControl.TabPages.Add(tb);
            }
        }

        /// <summary>
        /// In single-item mode it reapplies the manhole-only state, using nmTopLevel.Enabled as the
        /// current value. The set stays as it was, and only nmSurfaceArea follows the new coupling
        /// state.
        /// </summary>
        private void cbCoupling2DManhole_CheckedChanged(object sender, EventArgs e)
        {
            numInflowCapacity.Enabled = cbCoupling2DManhole.Checked;
            if (IsSingleItemEditing)
            {
                bool enableControls = nmTopLevel.Enabled;
                SetPureManholeControlsEnabled(enableControls);
            }
        }

        private void nmTopLevel_TextChanged(object sender, EventArgs e)
        {
            UpdateStatusCheckboxesEnabledState();
        }

        private void nmSurfaceLevel_TextChanged(object sender, EventArgs e)
        {
            UpdateStatusCheckboxesEnabledState();
        }

        private void nmBottomLevel_TextChanged(object sender, EventArgs e)
        {
            UpdateStatusCheckboxesEnabledState();
        }
        /// <summary>
        /// A "measured" checkbox is usable only while its level field holds a value. For example,
        /// clearing nmTopLevel makes Value null and disables chkTopLevelMeasured. In group editing
        /// the checkboxes are left alone.
        /// </summary>
        private void UpdateStatusCheckboxesEnabledState()
        {
            if (IsGroupEditing) return;

            chkTopLevelMeasured.Enabled = nmTopLevel.Value != null;
            chkSurfaceLevelMeasured.Enabled = nmSurfaceLevel.Value != null;
            chkBottomLevelMeasured.Enabled = nmBottomLevel.Value != null;
        }

        private void chkSewageTreatment_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTreatmentEnabled();
        }

        /// <summary>
        /// The pollutant panel is both enabled and made visible only when sewage treatment is
        /// checked.
        /// </summary>
        private void UpdateTreatmentEnabled()
        {
            panelTreatment.Enabled = panelTreatment.Visible = chkSewageTreatment.Checked;
        }

        private void InitializeParameterComboboxStrategies()
        {
            // The element name must match the lookup source given to the RiskClass binding in the
            // constructor, so that both use the same parameter table.
            m_riskClassComboboxStrategy = new FogParameterSetComboboxStrategy
            {
                EditorButton = btnEditRiskClass,
                ContentCombobox = cmbRiskClass,
                OwnerWindow = this,
                Structure = Structure,
                ParameterElementName = "Risikoklasse"
            };
        }

        /// <summary>
        /// In single-item mode the object keeps these values itself (see OnLoad), so only group
        /// editing recalculates here.
        /// </summary>
        private void cmbRiskClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsSingleItemEditing)
            {
                return;
            }
            UpdateRiskClassValuesDuringGroupEditing();
        }

        /// <summary>
        /// Looks up by the combobox's displayed text. The results go into fields the designer marks
        /// read-only, so the user can change them only by picking another risk class.
        /// </summary>
        private void UpdateRiskClassValuesDuringGroupEditing()
        {
            string riskClassName = cmbRiskClass.Text;
            var riskClassValues = RiskClassHelper.GetRiskClassValues(Structure, riskClassName);
            nmAllowedOverflowFrequency.Value = riskClassValues.AllowedOverflowFrequency;
            nmAllowedFloodingFrequency.Value = riskClassValues.AllowedFloodingFrequency;
        }

        /// <summary>
        /// Builds and lays out every control, takes localized text and positions from the resource
        /// file, and wires the TextChanged, CheckedChanged and SelectedIndexChanged handlers that
        /// this class relies on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(He7ManholeControl));
            Label lblNodeId;
            Label lblBottomLevelUnits;
            Label lblTopLevelUnits;
            Label lblTopLevel;
            Label lblBottomLevel;
            Label lblSurfaceLevel;
            Label lblSurfaceLevelUnits;
            Label lblStreet;
            Label lblSewerType;
            Label lblSurfaceAreaUnits;
            Label lblSurfaceArea;
            Label lblOverflowArea;
            Label lblOverflowAreaUnits;
            Label lblDiameter;
            Label lblDiameterUnit;
            Label lblPlanningState;
            Label lblComment;
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            btnFindNode = new Button();
            imageList = new ImageList(components);
            txtNodeId = new TextBox();
            mainTabControl = new TabControl();
            tpLocation = new TabPage();
            chkBottomLevelMeasured = new CheckBox();
            chkSurfaceLevelMeasured = new CheckBox();
            chkTopLevelMeasured = new CheckBox();
            chbSelectOnMap = new CheckBox();
            cmbPlanningState = new FOGDomainControl(components);
            labelYCoordinate = new Label();
            labelXCoord = new Label();
            numYCoordinate = new FogNumericControl(components);
            numXCoordinate = new FogNumericControl(components);
            nmTopLevel = new FogNumericControl(components);
            nmSurfaceLevel = new FogNumericControl(components);
            nmBottomLevel = new FogNumericControl(components);
            cmbStreet = new FOGTableFieldControl(components);
            tpManhole = new TabPage();
            chkSpecialManhole = new CheckBox();
            numDiameter = new FogNumericControl(components);
            cmbSewerType = new FOGDomainControl(components);
            nmSurfaceArea = new FogNumericControl(components);
            chbPressureTight = new CheckBox();
            nmOverflowArea = new FogNumericControl(components);
            tpSewageTreatment = new TabPage();
            panelTreatment = new Panel();
            dgvPollutants = new DataGridView();
            colPollutantName = new DataGridViewTextBoxColumn();
            colType = new DataGridViewComboBoxColumn();
            colExpression = new DataGridViewTextBoxColumn();
            chkSewageTreatment = new CheckBox();
            tpHydraulicCondition = new TabPage();
            btnEditRiskClass = new Button();
            cmbRiskClass = new FOGTableFieldControl(components);
            label5 = new Label();
            label6 = new Label();
            numIgnoreOverflowThreshold = new FogNumericControl(components);
            lbReferenceLevel = new Label();
            label4 = new Label();
            nmReferenceLevel = new FogNumericControl(components);
            lbAllowedOverflowVolume = new Label();
            label3 = new Label();
            nmAllowedOverflowVolume = new FogNumericControl(components);
            lbAllowedFloodingFrequency = new Label();
            label2 = new Label();
            nmAllowedFloodingFrequency = new FogNumericControl(components);
            lbAllowedOverflowFrequency = new Label();
            lblUnitAhaRainfallIntensityFrequency = new Label();
            nmAllowedOverflowFrequency = new FogNumericControl(components);
            lblRiskClass = new Label();
            tb2D = new TabPage();
            panel2dFields = new Panel();
            numInflowCapacity = new FogNumericControl(components);
            lblInfowCapacity = new Label();
            cbCoupling2DManhole = new CheckBox();
            tbAdditionalText = new TabPage();
            lbAdditionalText2 = new Label();
            lbAdditionalText1 = new Label();
            txtAdditionalText2 = new TextBox();
            txtAdditionalText1 = new TextBox();
            txtRemark = new TextBox();
            lblNodeId = new Label();
            lblBottomLevelUnits = new Label();
            lblTopLevelUnits = new Label();
            lblTopLevel = new Label();
            lblBottomLevel = new Label();
            lblSurfaceLevel = new Label();
            lblSurfaceLevelUnits = new Label();
            lblStreet = new Label();
            lblSewerType = new Label();
            lblSurfaceAreaUnits = new Label();
            lblSurfaceArea = new Label();
            lblOverflowArea = new Label();
            lblOverflowAreaUnits = new Label();
            lblDiameter = new Label();
            lblDiameterUnit = new Label();
            lblPlanningState = new Label();
            lblComment = new Label();
            mainTabControl.SuspendLayout();
            tpLocation.SuspendLayout();
            tpManhole.SuspendLayout();
            tpSewageTreatment.SuspendLayout();
            panelTreatment.SuspendLayout();
            ((ISupportInitialize)dgvPollutants).BeginInit();
            tpHydraulicCondition.SuspendLayout();
            tb2D.SuspendLayout();
            panel2dFields.SuspendLayout();
            tbAdditionalText.SuspendLayout();
            SuspendLayout();
            // 
            // lblNodeId
            // 
            resources.ApplyResources(lblNodeId, "lblNodeId");
            lblNodeId.Name = "lblNodeId";
            // 
            // lblBottomLevelUnits
            // 
            resources.ApplyResources(lblBottomLevelUnits, "lblBottomLevelUnits");
            lblBottomLevelUnits.Name = "lblBottomLevelUnits";
            // 
            // lblTopLevelUnits
            // 
            resources.ApplyResources(lblTopLevelUnits, "lblTopLevelUnits");
            lblTopLevelUnits.Name = "lblTopLevelUnits";
            // 
            // lblTopLevel
            // 
            resources.ApplyResources(lblTopLevel, "lblTopLevel");
            lblTopLevel.Name = "lblTopLevel";
            // 
            // lblBottomLevel
            // 
            resources.ApplyResources(lblBottomLevel, "lblBottomLevel");
            lblBottomLevel.Name = "lblBottomLevel";
            // 
            // lblSurfaceLevel
            // 
            resources.ApplyResources(lblSurfaceLevel, "lblSurfaceLevel");
            lblSurfaceLevel.Name = "lblSurfaceLevel";
            // 
            // lblSurfaceLevelUnits
            // 
            resources.ApplyResources(lblSurfaceLevelUnits, "lblSurfaceLevelUnits");
            lblSurfaceLevelUnits.Name = "lblSurfaceLevelUnits";
            // 
            // lblStreet
            // 
            resources.ApplyResources(lblStreet, "lblStreet");
            lblStreet.Name = "lblStreet";
            // 
            // lblSewerType
            // 
            resources.ApplyResources(lblSewerType, "lblSewerType");
            lblSewerType.Name = "lblSewerType";
            // 
            // lblSurfaceAreaUnits
            // 
            resources.ApplyResources(lblSurfaceAreaUnits, "lblSurfaceAreaUnits");
            lblSurfaceAreaUnits.Name = "lblSurfaceAreaUnits";
            // 
            // lblSurfaceArea
            // 
            resources.ApplyResources(lblSurfaceArea, "lblSurfaceArea");
            lblSurfaceArea.Name = "lblSurfaceArea";
            // 
            // lblOverflowArea
            // 
            resources.ApplyResources(lblOverflowArea, "lblOverflowArea");
            lblOverflowArea.Name = "lblOverflowArea";
            // 
            // lblOverflowAreaUnits
            // 
            resources.ApplyResources(lblOverflowAreaUnits, "lblOverflowAreaUnits");
            lblOverflowAreaUnits.Name = "lblOverflowAreaUnits";
            // 
            // lblDiameter
            // 
            resources.ApplyResources(lblDiameter, "lblDiameter");
            lblDiameter.Name = "lblDiameter";
            // 
            // lblDiameterUnit
            // 
            resources.ApplyResources(lblDiameterUnit, "lblDiameterUnit");
            lblDiameterUnit.Name = "lblDiameterUnit";
            // 
            // lblPlanningState
            // 
            resources.ApplyResources(lblPlanningState, "lblPlanningState");
            lblPlanningState.Name = "lblPlanningState";
            // 
            // lblComment
            // 
            resources.ApplyResources(lblComment, "lblComment");
            lblComment.Name = "lblComment";
            // 
            // btnFindNode
            // 
            resources.ApplyResources(btnFindNode, "btnFindNode");
            btnFindNode.ImageList = imageList;
            btnFindNode.Name = "btnFindNode";
            btnFindNode.UseVisualStyleBackColor = true;
            // 
            // imageList
            // 
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = Color.FromArgb(212, 208, 200);
            imageList.Images.SetKeyName(0, "add.bmp");
            imageList.Images.SetKeyName(1, "delete.bmp");
            imageList.Images.SetKeyName(2, "movedown.bmp");
            imageList.Images.SetKeyName(3, "moveup.bmp");
            imageList.Images.SetKeyName(4, "select.bmp");
            imageList.Images.SetKeyName(5, "unselect.bmp");
            imageList.Images.SetKeyName(6, "Rename.bmp");
            imageList.Images.SetKeyName(7, "FindOnMap.bmp");
            imageList.Images.SetKeyName(8, "SelectOnMap.bmp");
            imageList.Images.SetKeyName(9, "copy.png");
            // 
            // txtNodeId
            // 
            resources.ApplyResources(txtNodeId, "txtNodeId");
            txtNodeId.Name = "txtNodeId";
            // 
            // mainTabControl
            // 
            resources.ApplyResources(mainTabControl, "mainTabControl");
            mainTabControl.Controls.Add(tpLocation);
            mainTabControl.Controls.Add(tpManhole);
            mainTabControl.Controls.Add(tpSewageTreatment);
            mainTabControl.Controls.Add(tpHydraulicCondition);
            mainTabControl.Controls.Add(tb2D);
            mainTabControl.Controls.Add(tbAdditionalText);
            mainTabControl.Name = "mainTabControl";
            mainTabControl.SelectedIndex = 0;
            // 
            // tpLocation
            // 
            resources.ApplyResources(tpLocation, "tpLocation");
            tpLocation.Controls.Add(chkBottomLevelMeasured);
            tpLocation.Controls.Add(chkSurfaceLevelMeasured);
            tpLocation.Controls.Add(chkTopLevelMeasured);
            tpLocation.Controls.Add(chbSelectOnMap);
            tpLocation.Controls.Add(lblPlanningState);
            tpLocation.Controls.Add(cmbPlanningState);
            tpLocation.Controls.Add(labelYCoordinate);
            tpLocation.Controls.Add(labelXCoord);
            tpLocation.Controls.Add(numYCoordinate);
            tpLocation.Controls.Add(numXCoordinate);
            tpLocation.Controls.Add(lblTopLevel);
            tpLocation.Controls.Add(nmTopLevel);
            tpLocation.Controls.Add(lblTopLevelUnits);
            tpLocation.Controls.Add(lblSurfaceLevel);
            tpLocation.Controls.Add(nmSurfaceLevel);
            tpLocation.Controls.Add(lblSurfaceLevelUnits);
            tpLocation.Controls.Add(lblBottomLevel);
            tpLocation.Controls.Add(nmBottomLevel);
            tpLocation.Controls.Add(lblBottomLevelUnits);
            tpLocation.Controls.Add(lblStreet);
            tpLocation.Controls.Add(cmbStreet);
            tpLocation.Name = "tpLocation";
            tpLocation.UseVisualStyleBackColor = true;
            // 
            // chkBottomLevelMeasured
            // 
            resources.ApplyResources(chkBottomLevelMeasured, "chkBottomLevelMeasured");
            chkBottomLevelMeasured.Name = "chkBottomLevelMeasured";
            chkBottomLevelMeasured.UseVisualStyleBackColor = true;
            // 
            // chkSurfaceLevelMeasured
            // 
            resources.ApplyResources(chkSurfaceLevelMeasured, "chkSurfaceLevelMeasured");
            chkSurfaceLevelMeasured.Name = "chkSurfaceLevelMeasured";
            chkSurfaceLevelMeasured.UseVisualStyleBackColor = true;
            // 
            // chkTopLevelMeasured
            // 
            resources.ApplyResources(chkTopLevelMeasured, "chkTopLevelMeasured");
            chkTopLevelMeasured.Name = "chkTopLevelMeasured";
            chkTopLevelMeasured.UseVisualStyleBackColor = true;
            // 
            // chbSelectOnMap
            // 
            resources.ApplyResources(chbSelectOnMap, "chbSelectOnMap");
            chbSelectOnMap.ImageList = imageList;
            chbSelectOnMap.Name = "chbSelectOnMap";
            chbSelectOnMap.UseVisualStyleBackColor = true;
            // 
            // cmbPlanningState
            // 
            resources.ApplyResources(cmbPlanningState, "cmbPlanningState");
            cmbPlanningState.CanNullValue = false;
            cmbPlanningState.Domain = null;
            cmbPlanningState.DomainNamesFilter = null;
            cmbPlanningState.DomainValuesFilter = null;
            cmbPlanningState.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPlanningState.FormattingEnabled = true;
            cmbPlanningState.MaxViewNames = 8;
            cmbPlanningState.Name = "cmbPlanningState";
            cmbPlanningState.SelectedDomainIndex = -1;
            cmbPlanningState.SelectedDomainName = null;
            cmbPlanningState.SelectedDomainValue = null;
            // 
            // labelYCoordinate
            // 
            resources.ApplyResources(labelYCoordinate, "labelYCoordinate");
            labelYCoordinate.Name = "labelYCoordinate";
            // 
            // labelXCoord
            // 
            resources.ApplyResources(labelXCoord, "labelXCoord");
            labelXCoord.Name = "labelXCoord";
            // 
            // numYCoordinate
            // 
            resources.ApplyResources(numYCoordinate, "numYCoordinate");
            numYCoordinate.Max = 1000000000D;
            numYCoordinate.Min = -1000000000D;
            numYCoordinate.Name = "numYCoordinate";
            numYCoordinate.Precision = 3;
            numYCoordinate.Value = null;
            // 
            // numXCoordinate
            // 
            resources.ApplyResources(numXCoordinate, "numXCoordinate");
            numXCoordinate.Max = 1000000000D;
            numXCoordinate.Min = -1000000000D;
            numXCoordinate.Name = "numXCoordinate";
            numXCoordinate.Precision = 3;
            numXCoordinate.Value = null;
            // 
            // nmTopLevel
            // 
            resources.ApplyResources(nmTopLevel, "nmTopLevel");
            nmTopLevel.Max = 1000000D;
            nmTopLevel.Min = -1000000D;
            nmTopLevel.Name = "nmTopLevel";
            nmTopLevel.Precision = -1;
            nmTopLevel.Value = null;
            nmTopLevel.TextChanged += nmTopLevel_TextChanged;
            // 
            // nmSurfaceLevel
            // 
            resources.ApplyResources(nmSurfaceLevel, "nmSurfaceLevel");
            nmSurfaceLevel.Max = 1000000D;
            nmSurfaceLevel.Min = -1000000D;
            nmSurfaceLevel.Name = "nmSurfaceLevel";
            nmSurfaceLevel.Precision = -1;
            nmSurfaceLevel.Value = null;
            nmSurfaceLevel.TextChanged += nmSurfaceLevel_TextChanged;
            // 
            // nmBottomLevel
            // 
            resources.ApplyResources(nmBottomLevel, "nmBottomLevel");
            nmBottomLevel.Max = 1000000D;
            nmBottomLevel.Min = -1000000D;
            nmBottomLevel.Name = "nmBottomLevel";
            nmBottomLevel.Precision = -1;
            nmBottomLevel.Value = null;
            nmBottomLevel.TextChanged += nmBottomLevel_TextChanged;
            // 
            // cmbStreet
            // 
            resources.ApplyResources(cmbStreet, "cmbStreet");
            cmbStreet.CanNullValue = true;
            cmbStreet.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStreet.FormattingEnabled = true;
            cmbStreet.Name = "cmbStreet";
            cmbStreet.Sorted = true;
            cmbStreet.UniqueValues = false;
            // 
            // tpManhole
            // 
            resources.ApplyResources(tpManhole, "tpManhole");
            tpManhole.Controls.Add(chkSpecialManhole);
            tpManhole.Controls.Add(lblDiameter);
            tpManhole.Controls.Add(numDiameter);
            tpManhole.Controls.Add(lblDiameterUnit);
            tpManhole.Controls.Add(lblSewerType);
            tpManhole.Controls.Add(cmbSewerType);
            tpManhole.Controls.Add(lblSurfaceArea);
            tpManhole.Controls.Add(nmSurfaceArea);
            tpManhole.Controls.Add(lblSurfaceAreaUnits);
            tpManhole.Controls.Add(chbPressureTight);
            tpManhole.Controls.Add(lblOverflowArea);
            tpManhole.Controls.Add(nmOverflowArea);
            tpManhole.Controls.Add(lblOverflowAreaUnits);
            tpManhole.Name = "tpManhole";
            tpManhole.UseVisualStyleBackColor = true;
            // 
            // chkSpecialManhole
            // 
            resources.ApplyResources(chkSpecialManhole, "chkSpecialManhole");
            chkSpecialManhole.Name = "chkSpecialManhole";
            chkSpecialManhole.UseVisualStyleBackColor = true;
            // 
            // numDiameter
            // 
            resources.ApplyResources(numDiameter, "numDiameter");
            numDiameter.Max = 1000000D;
            numDiameter.Min = -1000000D;
            numDiameter.Name = "numDiameter";
            numDiameter.Precision = -1;
            numDiameter.Value = null;
            // 
            // cmbSewerType
            // 
            resources.ApplyResources(cmbSewerType, "cmbSewerType");
            cmbSewerType.CanNullValue = false;
            cmbSewerType.Domain = null;
            cmbSewerType.DomainNamesFilter = null;
            cmbSewerType.DomainValuesFilter = null;
            cmbSewerType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSewerType.FormattingEnabled = true;
            cmbSewerType.MaxViewNames = 8;
            cmbSewerType.Name = "cmbSewerType";
            cmbSewerType.SelectedDomainIndex = -1;
            cmbSewerType.SelectedDomainName = null;
            cmbSewerType.SelectedDomainValue = null;
            // 
            // nmSurfaceArea
            // 
            resources.ApplyResources(nmSurfaceArea, "nmSurfaceArea");
            nmSurfaceArea.Max = 1000000D;
            nmSurfaceArea.Min = -1000000D;
            nmSurfaceArea.Name = "nmSurfaceArea";
            nmSurfaceArea.Precision = -1;
            nmSurfaceArea.Value = null;
            // 
            // chbPressureTight
            // 
            resources.ApplyResources(chbPressureTight, "chbPressureTight");
            chbPressureTight.Name = "chbPressureTight";
            chbPressureTight.UseVisualStyleBackColor = true;
            // 
            // nmOverflowArea
            // 
            resources.ApplyResources(nmOverflowArea, "nmOverflowArea");
            nmOverflowArea.Max = 1000000D;
            nmOverflowArea.Min = -1000000D;
            nmOverflowArea.Name = "nmOverflowArea";
            nmOverflowArea.Precision = -1;
            nmOverflowArea.Value = null;
            // 
            // tpSewageTreatment
            // 
            resources.ApplyResources(tpSewageTreatment, "tpSewageTreatment");
            tpSewageTreatment.Controls.Add(panelTreatment);
            tpSewageTreatment.Controls.Add(chkSewageTreatment);
            tpSewageTreatment.Name = "tpSewageTreatment";
            tpSewageTreatment.UseVisualStyleBackColor = true;
            // 
            // panelTreatment
            // 
            resources.ApplyResources(panelTreatment, "panelTreatment");
            panelTreatment.Controls.Add(dgvPollutants);
            panelTreatment.Name = "panelTreatment";
            // 
            // dgvPollutants
            // 
            resources.ApplyResources(dgvPollutants, "dgvPollutants");
            dgvPollutants.AllowUserToAddRows = false;
            dgvPollutants.AllowUserToDeleteRows = false;
            dgvPollutants.AllowUserToOrderColumns = true;
            dgvPollutants.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = Color.AliceBlue;
            dgvPollutants.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            dgvPollutants.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            dgvPollutants.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPollutants.Columns.AddRange(new DataGridViewColumn[] { colPollutantName, colType, colExpression });
            dgvPollutants.Name = "dgvPollutants";
            dgvPollutants.RowHeadersVisible = false;
            rowsStyle.BackColor = Color.OldLace;
            dgvPollutants.RowsDefaultCellStyle = rowsStyle;
            // 
            // colPollutantName
            // 
            colPollutantName.FillWeight = 50F;
            colPollutantName.Frozen = true;
            resources.ApplyResources(colPollutantName, "colPollutantName");
            colPollutantName.Name = "colPollutantName";
            colPollutantName.ReadOnly = true;
            // 
            // colType
            // 
            colType.FillWeight = 110F;
            resources.ApplyResources(colType, "colType");
            colType.Name = "colType";
            // 
            // colExpression
            // 
            colExpression.FillWeight = 120F;
            resources.ApplyResources(colExpression, "colExpression");
            colExpression.Name = "colExpression";
            // 
            // chkSewageTreatment
            // 
            resources.ApplyResources(chkSewageTreatment, "chkSewageTreatment");
            chkSewageTreatment.Name = "chkSewageTreatment";
            chkSewageTreatment.UseVisualStyleBackColor = true;
            chkSewageTreatment.CheckedChanged += chkSewageTreatment_CheckedChanged;
            // 
            // tpHydraulicCondition
            // 
            resources.ApplyResources(tpHydraulicCondition, "tpHydraulicCondition");
            tpHydraulicCondition.Controls.Add(btnEditRiskClass);
            tpHydraulicCondition.Controls.Add(cmbRiskClass);
            tpHydraulicCondition.Controls.Add(label5);
            tpHydraulicCondition.Controls.Add(label6);
            tpHydraulicCondition.Controls.Add(numIgnoreOverflowThreshold);
            tpHydraulicCondition.Controls.Add(lbReferenceLevel);
            tpHydraulicCondition.Controls.Add(label4);
            tpHydraulicCondition.Controls.Add(nmReferenceLevel);
            tpHydraulicCondition.Controls.Add(lbAllowedOverflowVolume);
            tpHydraulicCondition.Controls.Add(label3);
            tpHydraulicCondition.Controls.Add(nmAllowedOverflowVolume);
            tpHydraulicCondition.Controls.Add(lbAllowedFloodingFrequency);
            tpHydraulicCondition.Controls.Add(label2);
            tpHydraulicCondition.Controls.Add(nmAllowedFloodingFrequency);
            tpHydraulicCondition.Controls.Add(lbAllowedOverflowFrequency);
            tpHydraulicCondition.Controls.Add(lblUnitAhaRainfallIntensityFrequency);
            tpHydraulicCondition.Controls.Add(nmAllowedOverflowFrequency);
            tpHydraulicCondition.Controls.Add(lblRiskClass);
            tpHydraulicCondition.Name = "tpHydraulicCondition";
            tpHydraulicCondition.UseVisualStyleBackColor = true;
            // 
            // btnEditRiskClass
            // 
            resources.ApplyResources(btnEditRiskClass, "btnEditRiskClass");
            btnEditRiskClass.Name = "btnEditRiskClass";
            btnEditRiskClass.UseVisualStyleBackColor = true;
            // 
            // cmbRiskClass
            // 
            resources.ApplyResources(cmbRiskClass, "cmbRiskClass");
            cmbRiskClass.CanNullValue = true;
            cmbRiskClass.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRiskClass.FormattingEnabled = true;
            cmbRiskClass.Name = "cmbRiskClass";
            cmbRiskClass.Sorted = true;
            cmbRiskClass.UniqueValues = false;
            cmbRiskClass.SelectedIndexChanged += cmbRiskClass_SelectedIndexChanged;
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
            // numIgnoreOverflowThreshold
            // 
            resources.ApplyResources(numIgnoreOverflowThreshold, "numIgnoreOverflowThreshold");
            numIgnoreOverflowThreshold.Max = 1000000D;
            numIgnoreOverflowThreshold.Min = -1000000D;
            numIgnoreOverflowThreshold.Name = "numIgnoreOverflowThreshold";
            numIgnoreOverflowThreshold.Precision = -1;
            numIgnoreOverflowThreshold.Value = null;
            // 
            // lbReferenceLevel
            // 
            resources.ApplyResources(lbReferenceLevel, "lbReferenceLevel");
            lbReferenceLevel.Name = "lbReferenceLevel";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // nmReferenceLevel
            // 
            resources.ApplyResources(nmReferenceLevel, "nmReferenceLevel");
            nmReferenceLevel.Max = 1000000D;
            nmReferenceLevel.Min = -1000000D;
            nmReferenceLevel.Name = "nmReferenceLevel";
            nmReferenceLevel.Precision = -1;
            nmReferenceLevel.Value = null;
            // 
            // lbAllowedOverflowVolume
            // 
            resources.ApplyResources(lbAllowedOverflowVolume, "lbAllowedOverflowVolume");
            lbAllowedOverflowVolume.Name = "lbAllowedOverflowVolume";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // nmAllowedOverflowVolume
            // 
            resources.ApplyResources(nmAllowedOverflowVolume, "nmAllowedOverflowVolume");
            nmAllowedOverflowVolume.Max = 1000000D;
            nmAllowedOverflowVolume.Min = -1000000D;
            nmAllowedOverflowVolume.Name = "nmAllowedOverflowVolume";
            nmAllowedOverflowVolume.Precision = -1;
            nmAllowedOverflowVolume.Value = null;
            // 
            // lbAllowedFloodingFrequency
            // 
            resources.ApplyResources(lbAllowedFloodingFrequency, "lbAllowedFloodingFrequency");
            lbAllowedFloodingFrequency.Name = "lbAllowedFloodingFrequency";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // nmAllowedFloodingFrequency
            // 
            resources.ApplyResources(nmAllowedFloodingFrequency, "nmAllowedFloodingFrequency");
            nmAllowedFloodingFrequency.Max = 1000000D;
            nmAllowedFloodingFrequency.Min = -1000000D;
            nmAllowedFloodingFrequency.Name = "nmAllowedFloodingFrequency";
            nmAllowedFloodingFrequency.Precision = -1;
            nmAllowedFloodingFrequency.ReadOnly = true;
            nmAllowedFloodingFrequency.Value = null;
            // 
            // lbAllowedOverflowFrequency
            // 
            resources.ApplyResources(lbAllowedOverflowFrequency, "lbAllowedOverflowFrequency");
            lbAllowedOverflowFrequency.Name = "lbAllowedOverflowFrequency";
            // 
            // lblUnitAhaRainfallIntensityFrequency
            // 
            resources.ApplyResources(lblUnitAhaRainfallIntensityFrequency, "lblUnitAhaRainfallIntensityFrequency");
            lblUnitAhaRainfallIntensityFrequency.Name = "lblUnitAhaRainfallIntensityFrequency";
            // 
            // nmAllowedOverflowFrequency
            // 
            resources.ApplyResources(nmAllowedOverflowFrequency, "nmAllowedOverflowFrequency");
            nmAllowedOverflowFrequency.Max = 1000000D;
            nmAllowedOverflowFrequency.Min = -1000000D;
            nmAllowedOverflowFrequency.Name = "nmAllowedOverflowFrequency";
            nmAllowedOverflowFrequency.Precision = -1;
            nmAllowedOverflowFrequency.ReadOnly = true;
            nmAllowedOverflowFrequency.Value = null;
            // 
            // lblRiskClass
            // 
            resources.ApplyResources(lblRiskClass, "lblRiskClass");
            lblRiskClass.Name = "lblRiskClass";
            // 
            // tb2D
            // 
            resources.ApplyResources(tb2D, "tb2D");
            tb2D.Controls.Add(panel2dFields);
            tb2D.Name = "tb2D";
            tb2D.UseVisualStyleBackColor = true;
            // 
            // panel2dFields
            // 
            resources.ApplyResources(panel2dFields, "panel2dFields");
            panel2dFields.Controls.Add(numInflowCapacity);
            panel2dFields.Controls.Add(lblInfowCapacity);
            panel2dFields.Controls.Add(cbCoupling2DManhole);
            panel2dFields.Name = "panel2dFields";
            // 
            // numInflowCapacity
            // 
            resources.ApplyResources(numInflowCapacity, "numInflowCapacity");
            numInflowCapacity.Max = 1000000D;
            numInflowCapacity.Min = -1000000D;
            numInflowCapacity.Name = "numInflowCapacity";
            numInflowCapacity.Precision = -1;
            numInflowCapacity.Value = null;
            // 
            // lblInfowCapacity
            // 
            resources.ApplyResources(lblInfowCapacity, "lblInfowCapacity");
            lblInfowCapacity.Name = "lblInfowCapacity";
            // 
            // cbCoupling2DManhole
            // 
            resources.ApplyResources(cbCoupling2DManhole, "cbCoupling2DManhole");
            cbCoupling2DManhole.Name = "cbCoupling2DManhole";
            cbCoupling2DManhole.UseVisualStyleBackColor = true;
            cbCoupling2DManhole.CheckedChanged += cbCoupling2DManhole_CheckedChanged;
            // 
            // tbAdditionalText
            // 
            resources.ApplyResources(tbAdditionalText, "tbAdditionalText");
            tbAdditionalText.Controls.Add(lbAdditionalText2);
            tbAdditionalText.Controls.Add(lbAdditionalText1);
            tbAdditionalText.Controls.Add(txtAdditionalText2);
            tbAdditionalText.Controls.Add(txtAdditionalText1);
            tbAdditionalText.Name = "tbAdditionalText";
            tbAdditionalText.UseVisualStyleBackColor = true;
            // 
            // lbAdditionalText2
            // 
            resources.ApplyResources(lbAdditionalText2, "lbAdditionalText2");
            lbAdditionalText2.Name = "lbAdditionalText2";
            // 
            // lbAdditionalText1
            // 
            resources.ApplyResources(lbAdditionalText1, "lbAdditionalText1");
            lbAdditionalText1.Name = "lbAdditionalText1";
            // 
            // txtAdditionalText2
            // 
            txtAdditionalText2.AcceptsReturn = true;
            resources.ApplyResources(txtAdditionalText2, "txtAdditionalText2");
            txtAdditionalText2.Name = "txtAdditionalText2";
            // 
            // txtAdditionalText1
            // 
            txtAdditionalText1.AcceptsReturn = true;
            resources.ApplyResources(txtAdditionalText1, "txtAdditionalText1");
            txtAdditionalText1.Name = "txtAdditionalText1";
            // 
            // txtRemark
            // 
            txtRemark.AcceptsReturn = true;
            resources.ApplyResources(txtRemark, "txtRemark");
            txtRemark.Name = "txtRemark";
            // 
            // He7ManholeControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(lblComment);
            Controls.Add(txtRemark);
            Controls.Add(lblNodeId);
            Controls.Add(txtNodeId);
            Controls.Add(btnFindNode);
            Controls.Add(mainTabControl);
            Name = "He7ManholeControl";
            mainTabControl.ResumeLayout(false);
            tpLocation.ResumeLayout(false);
            tpLocation.PerformLayout();
            tpManhole.ResumeLayout(false);
            tpManhole.PerformLayout();
            tpSewageTreatment.ResumeLayout(false);
            panelTreatment.ResumeLayout(false);
            ((ISupportInitialize)dgvPollutants).EndInit();
            tpHydraulicCondition.ResumeLayout(false);
            tpHydraulicCondition.PerformLayout();
            tb2D.ResumeLayout(false);
            panel2dFields.ResumeLayout(false);
            panel2dFields.PerformLayout();
            tbAdditionalText.ResumeLayout(false);
            tbAdditionalText.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Receives points clicked on the map through the chbSelectOnMap tool button and stores
        /// them on the one manhole it was built for.
        /// </summary>
        private class MapCoordinateReciever : FogMapCoordinateReciever
        {
            private readonly IFogObject m_manholeObject;

            public MapCoordinateReciever(IFogObject manholeObject)
            {
                m_manholeObject = manholeObject;
            }

            /// <summary>
            /// The clicked point is copied before projection, so the caller's point is not
            /// reprojected. The copy is projected into the manhole geometry's spatial reference,
            /// and its X and Y are written without validation.
            /// </summary>
            protected override void ProcessMapPoint(IPoint point)
            {
                if (m_manholeObject != null)
                {
                    IPoint projectedPoint = GeometryUtils.Project<IPoint>(GeometryUtils.CreateCopy<IPoint>(point), m_manholeObject.Geometry.SpatialReference);
                    m_manholeObject.SetValueNoValidation("XCoordinate", projectedPoint.X);
                    m_manholeObject.SetValueNoValidation("YCoordinate", projectedPoint.Y);
                }
            }
        }
    }
}
