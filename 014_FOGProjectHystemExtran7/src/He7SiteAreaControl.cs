/*
 * Edits the properties of one site area runoff object, or of a group of them, through a tabbed
 * WinForms control. The constructor binds each object property to a control through strategy
 * objects. AfterInit and the event handlers then keep the enabled states in line with the current
 * values. The inlet and stormwater treatment controls depend on group editing, catchment overlap,
 * the independent-assignment box and whether the entered treatment ID matches exactly one feature;
 * when it does, the inlet is copied from that treatment. The two parameter-set combobox strategies
 * are built in the constructor, initialized on load and disposed together with the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.Objects;
using FOG.Project.SpecificObjects.Parameters;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7
{
    internal class He7SiteAreaControl : He7RunoffObjectControl
    {
        #region Fields

        /// <summary>
        /// Built by InitializeParameterComboboxStrategies in the full constructor, initialized in
        /// OnLoad and disposed in Dispose.
        /// </summary>
        private List<FogParameterSetComboboxStrategy> m_parameterSetComboboxStrategies;

        // Default width and height
        private readonly int m_defaultWidth;
        /// <summary>
        /// Both sizes are read right after InitializeComponent, so they hold the designer-laid-out
        /// size that SetBoundsCore restores in design mode.
        /// </summary>
        private readonly int m_defaultHeight;

        #endregion Fields

        /// <summary>
        /// Applies the designer layout and help code, then records the resulting size for
        /// SetBoundsCore.
        /// </summary>
        public He7SiteAreaControl()
        {
            InitializeComponent();
            ControlHelpCode = FogHelpCodes.InfoSiteArea;
            this.m_defaultHeight = Height;
            this.m_defaultWidth = Width;
        }

        public He7SiteAreaControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            // Binding to the object group runs first; AddControlStrategy then registers one
            // strategy per property name, each tied to the control that shows it.
            InitializeControlBindingToElement(objectGroupFactory, groupName);

            AddControlStrategy(new FogDataControlStrategy("Name", FogObjectPropertyType.String, this.txtId));
            AddControlStrategy(new FogDataControlStrategy(
                "StormInletID", FogObjectPropertyType.String, this.txtStormInletId));
            AddControlStrategy(new FogDataControlStrategy(
                "StormwaterTreatmentID", FogObjectPropertyType.String, this.txtStormwaterTreatment));
            AddControlStrategy(new FogDataControlStrategy(
                "Remark", FogObjectPropertyType.String, this.txtRemark));
            AddControlStrategy(new FogDataControlStrategy(
                "NoRunoff", FogObjectPropertyType.Boolean, this.chbNoRunoff));
            AddControlStrategy(new FogDataControlStrategy(
                "AdditionalText1", FogObjectPropertyType.String, this.txtAdditionalText1));
            AddControlStrategy(new FogDataControlStrategy(
                "AdditionalText2", FogObjectPropertyType.String, this.txtAdditionalText2));
            AddControlStrategy(new FogDataControlStrategy(
                "IndependentAssignment", FogObjectPropertyType.Boolean, this.chkIndependentAssignment));
            AddControlStrategy(new FogDataControlStrategy(
                "LockedAssignment", FogObjectPropertyType.Boolean, this.chkIsLockedAssignment));
            // Field-typed bindings carry a lookup source whose name matches the
            // ParameterElementName of the combobox strategies built later, so both refer to the
            // same parameter table.
            AddControlStrategy(new FogDataControlStrategy(
                "ParameterSetId", FogObjectPropertyType.Field, this.cmbRunoffParameters)
            {
                Lookup = new FogControlLookupSource("RunoffParameters")
            });
            AddControlStrategy(new FogDataControlStrategy(
                "RaingaugeId", FogObjectPropertyType.Field, this.cmbRaingauge)
            {
                Lookup = new FogControlLookupSource("Raingauge")
            });
            AddControlStrategy(new FogDataControlStrategy(
                "RunoffConcentration", FogObjectPropertyType.Domain, this.cmbRunoffConcentration));
            AddControlStrategy(new FogDataControlStrategy(
                "StoragesCount", FogObjectPropertyType.Integer, this.nmStoragesCount));
            AddControlStrategy(new FogDataControlStrategy(
                "StorageCoefficient", FogObjectPropertyType.Double, this.nmStorageCoefficient));
            AddControlStrategy(new FogDataControlStrategy(
                "TravelTimeChannel", FogObjectPropertyType.Double, this.nmTravelTimeChannel));
            AddControlStrategy(new FogDataControlStrategy(
                "TravelTimeSurface", FogObjectPropertyType.Double, this.nmTravelTimeSurface));
            AddControlStrategy(new FogDataControlStrategy(
                "LagTime", FogObjectPropertyType.Double, this.nmLagTime));
            // Find and select strategies resolve the typed ID against the named feature element:
            // ConnectionPoint for the inlet, StormwaterTreatment for the treatment.
            AddControlStrategy(new FogFindControlStrategy("StormInletID", "ConnectionPoint", this.btnFindStormInletId));
            AddControlStrategy(new FogSelectControlStrategy("StormInletID", "ConnectionPoint", chbSelectStormInletId));
            AddControlStrategy(new FogFindControlStrategy("StormwaterTreatmentID", "StormwaterTreatment", this.btnFindStormwaterTreatmentId));
            AddControlStrategy(new FogSelectControlStrategy("StormwaterTreatmentID", "StormwaterTreatment", chkSelectStormwaterId));
            AddControlStrategy(new FogDataControlStrategy(
                "SlopeClass", FogObjectPropertyType.Domain, this.cmbSlopeClass));
            AddControlStrategy(new FogDataControlStrategy("AreaGroup", FogObjectPropertyType.Domain, this.cmbAreaGroup));
            AddControlStrategy(new FogDataControlStrategy("PollutionCategory", FogObjectPropertyType.Domain, this.cmbPollutionCategory));

            // fogObject isn't null, if user wants to open property grid for an existing object
            // If user wants to create a new object, fogObject is null and model area (NumericUpDown) is not enabled in any case
            if (fogObject != null)
            {
                // Model area is bound only for an existing object; for a new one the whole area
                // group box is disabled instead.
                AddControlStrategy(new FogDataControlStrategy("ModelAreaInHectares", FogObjectPropertyType.Double, this.nmModelArea));
            }
            else
            {
                grbArea.Enabled = false;
            }

            // Each strategy copies the value Structure holds at this point, so this call comes
            // after the binding set up above.
            InitializeParameterComboboxStrategies();

            // A new object has no identity yet, so its name field and the find buttons are
            // disabled, while the model area field is made editable.
            if (fogObject == null)
            {
                this.txtId.Enabled = false;
                this.btnFindArea.Enabled = false;
                this.btnFindStormInletId.Enabled = false;
                this.btnFindStormwaterTreatmentId.Enabled = false;
                this.nmModelArea.Editable = true;
            }
        }

        /// <summary>
        /// In the designer every resize is replaced by the stored default size, which pins the
        /// control to its laid-out dimensions; at run time the requested bounds pass through
        /// unchanged.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (DesignMode)
            {
                width = this.m_defaultWidth;
                height = this.m_defaultHeight;
            }

            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>
        /// Pairs each edit button with its combobox and parameter element, one strategy for
        /// raingauges and one for runoff parameter sets, all owned by this control.
        /// </summary>
        private void InitializeParameterComboboxStrategies()
        {
            m_parameterSetComboboxStrategies = new List<FogParameterSetComboboxStrategy>{
                new FogParameterSetComboboxStrategy{
                    EditorButton = btnEditRaingauge,
                    ContentCombobox = cmbRaingauge,
                    OwnerWindow = this,
                    Structure = Structure,
                    ParameterElementName = "Raingauge"
                },
                new FogParameterSetComboboxStrategy{
                    EditorButton = btnEditRunoffParameters,
                    ContentCombobox = cmbRunoffParameters,
                    OwnerWindow = this,
                    Structure = Structure,
                    ParameterElementName = "RunoffParameters"
                }
            };
        }

        private void DisposeParameterComboboxStrategies()
        {
            // The list stays null when only the parameterless constructor ran, as in the designer.
            if (m_parameterSetComboboxStrategies == null) return;

            foreach(var comboboxStrategy in m_parameterSetComboboxStrategies)
            {
                comboboxStrategy.Dispose();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Strategies are not initialized in the designer; at run time the pollution category
            // state is set once after they are ready.
            if (DesignMode) return;

            foreach (var comboboxStrategy in m_parameterSetComboboxStrategies)
            {
                comboboxStrategy.Initialize();
            }

            SetCmbPollutionCategoryEnabled();
        }

        public override void AfterInit()
        {
            // Both enabled states depend on values already loaded into the controls, so they are
            // computed here before the base AfterInit runs.
            UpdateConnectionPointAssignmentControlsEnabledState();
            UpdatePnlConnectionTo2DBuildingEnabledState();

            base.AfterInit();
        }

        private void cmbRunoffConcentration_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateConcentrationControls();
        }

        /// <summary>
        /// Computes two states. enabledState is true when group editing, or when the object has a
        /// virtual location, does not overlap a catchment, or has independent assignment checked.
        /// mainEnabled also needs the treatment ID not to resolve to exactly one feature. Example:
        /// overlapped, not virtual, independent unchecked gives false for both, so all connection
        /// controls are disabled. Example: not overlapped, with treatment T1 matching one feature,
        /// keeps the treatment controls enabled, disables the inlet controls and inherits the inlet
        /// from T1.
        /// </summary>
        private void UpdateConnectionPointAssignmentControlsEnabledState()
        {
            bool enabledState;
            if (IsGroupEditing)
            {
                enabledState = true;
            }
            else
            {
                bool virtualLocation = false;
                // Only the virtual area subtype has a VirtualLocation value; a missing or
                // unconvertible value counts as false.
                if(m_object is Objects.VirtualArea.He7VirtualAreaObject)
                {
                    virtualLocation = FogValuesConverter.ToBoolean(m_object.GetValue("VirtualLocation"), false);
                }

                // Outside group editing m_object must be a He7SiteAreaRunoffSourceObject, or the
                // cast throws.
                enabledState = virtualLocation || !((He7SiteAreaRunoffSourceObject)m_object).IsOverlappedWithCatchment || chkIndependentAssignment.Checked;
            }

            string stormwaterTreatmentId = txtStormwaterTreatment.Text;
            bool isStormWaterTreamentEnabempty = false;

            if (!string.IsNullOrEmpty(stormwaterTreatmentId))
            {
                // A count of zero or more than one leaves the flag false, so the inlet stays under
                // user control.
                isStormWaterTreamentEnabempty = GetFeatureCount("StormwaterTreatment", stormwaterTreatmentId) == 1;
            }

            bool mainEnabled = enabledState && !isStormWaterTreamentEnabempty;

            txtStormInletId.Enabled = chbSelectStormInletId.Enabled = btnDeleteConnection.Enabled = mainEnabled;
            // A disabled select toggle is also unchecked so it cannot stay active while greyed
            // out.
            if(!mainEnabled) chbSelectStormInletId.Checked = false;

            txtStormwaterTreatment.Enabled = chkSelectStormwaterId.Enabled = btnDeleteStormwaterTreatmentConnection.Enabled = enabledState;
            if(!enabledState) chkSelectStormwaterId.Checked = false;

            // The inlet is inherited only when one object is edited and the treatment ID resolved
            // to a single feature.
            if (!IsGroupEditing & isStormWaterTreamentEnabempty)
            {
                InheritAssignmentFromStormwaterTreatment();
            }
        }

        /// <summary>
        /// Reads the first StormwaterTreatment row whose StormwaterTreatmentID equals the text box
        /// value and takes its InletID. That value is written to StormInletID only if exactly one
        /// ConnectionPoint has that ID; otherwise StormInletID is cleared. Both writes skip
        /// validation.
        /// </summary>
        private void InheritAssignmentFromStormwaterTreatment()
        {
            string stormInletId = txtStormwaterTreatment.Text;

            var stormwaterElem = Structure["StormwaterTreatment"];
            string whereClause = FogQueryConstructor.FieldEquals(stormwaterElem, "StormwaterTreatmentID", stormInletId);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            string assignedInlet = null;
            // The cursor is disposed by the using block even when no row matches, in which case
            // assignedInlet stays null and the inlet is cleared.
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(stormwaterElem, queryFilter, true))
            {
                if (cursor.GetNext())
                {
                    IRow row = cursor.CurrentRow;
                    assignedInlet = stormwaterElem.GetRowValue<string>(row, "InletID");
                }
            }

            if (!string.IsNullOrEmpty(assignedInlet) && GetFeatureCount("ConnectionPoint", assignedInlet) == 1)
            {
                m_object.SetValueNoValidation("StormInletID", assignedInlet);
            }
            else
            {
                m_object.SetValueNoValidation("StormInletID", null);
            }
        }

        /// <summary>
        /// Counts features in the named element whose ID field equals id; callers treat only a
        /// count of exactly 1 as a resolved reference.
        /// </summary>
        private int GetFeatureCount(string elementName, string id)
        {
            var element = Structure[elementName];
            string qfield = FogQueryConstructor.FieldEquals(element, element.Fields.IDFieldName, id);
            IQueryFilter qfilter = GdbUtils.CreateQueryFilter(string.Empty, qfield);
            return element.ESRIFeatureClass.FeatureCount(qfilter);
        }

        /// <summary>
        /// Enables exactly one of the three concentration panels. A null or unconvertible selection
        /// falls back to Lag, so the lag-time panel is the default.
        /// </summary>
        protected void UpdateConcentrationControls()
        {
            var concentrationType = FogValuesConverter.ToEnum(cmbRunoffConcentration.SelectedDomainValue, RunoffConcentrations.Lag);
            if (concentrationType == RunoffConcentrations.Direct)
            {
                pnlDirectConcentration.Enabled = true;
                pnlLagTimeConcentration.Enabled = pnlTravelTimesConcentration.Enabled = false;
                return;
            }

            if (concentrationType == RunoffConcentrations.TravelTime)
            {
                pnlTravelTimesConcentration.Enabled = true;
                pnlLagTimeConcentration.Enabled = pnlDirectConcentration.Enabled = false;
                return;
            }

            pnlLagTimeConcentration.Enabled = true;
            pnlDirectConcentration.Enabled = pnlTravelTimesConcentration.Enabled = false;
        }

        private void chkIndependentAssignment_CheckedChanged(object sender, EventArgs e)
        {
            UpdateConnectionPointAssignmentControlsEnabledState();
        }

        /// <summary>
        /// While the user is typing, no feature query runs per keystroke; Leave handles that case.
        /// Text set from code while the box is unfocused is rechecked at once.
        /// </summary>
        private void txtStormwaterTreatment_TextChanged(object sender, EventArgs e)
        {
            if (!txtStormwaterTreatment.Focused)
            {
                UpdateConnectionPointAssignmentControlsEnabledState();
            }
        }

        private void txtStormwaterTreatment_Leave(object sender, EventArgs e)
        {
            UpdateConnectionPointAssignmentControlsEnabledState();
        }

        private void chkVirtualLocation_CheckedChanged(object sender, EventArgs e)
        {
            OnVirtualLocationCheckedChanged();
        }

        /// <summary>
        /// Empty hook that subclasses can override to react to the virtual-location box.
        /// </summary>
        protected virtual void OnVirtualLocationCheckedChanged()
        {
        }

        /// <summary>
        /// On switching to model area, a stored value below 0.0001 hectares is raised to 0.0001. A
        /// missing value reads as 0 and becomes 0.0001, while 1.5 is kept. The editable state
        /// follows the radio button in both directions.
        /// </summary>
        private void rbModelArea_CheckedChanged(object sender, EventArgs e)
        {
            if (rbModelArea.Checked && m_object != null) {
                double modelAreaInHectares = m_object.GetNullableValue<double>("ModelAreaInHectares").GetValueOrDefault();
                const double minAreaInHectares = 0.0001;
                if (modelAreaInHectares < minAreaInHectares) {
                    m_object.SetValueNoValidation("ModelAreaInHectares", minAreaInHectares);
                }
            }

            nmModelArea.Editable = rbModelArea.Checked;
        }

        private void btnDeleteConnection_Click(object sender, EventArgs e)
        {
            // Clears the inlet through SetValueExternally, the same path the other handlers use
            // for value changes made from code.
            SetValueExternally("StormInletID", null);
        }

        private void btnDeleteStormwaterTreatmentConnection_Click(object sender, EventArgs e)
        {
            SetValueExternally("StormwaterTreatmentID", null);
            // The inlet lock depends on the treatment, so the states are recomputed once it is
            // cleared.
            UpdateConnectionPointAssignmentControlsEnabledState();
        }

        private void chkRunoffGeneration2D_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePnlConnectionTo2DBuildingEnabledState();
        }

        private void UpdatePnlConnectionTo2DBuildingEnabledState()
        {
            // The 2D building link is usable only while 2D runoff generation is checked.
            pnlConnectionTo2DBuilding.Enabled = chkRunoffGeneration2D.Checked;
        }

        /// <summary>
        /// Lets subclasses hide the 2D building link panel.
        /// </summary>
        protected bool PanelLink2DBuildingsVisible
        {
            get { return pnlConnectionTo2DBuilding.Visible; }
            set { pnlConnectionTo2DBuilding.Visible = value; }
        }

        private void cmbAreaGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCmbPollutionCategoryEnabled();
        }

        /// <summary>
        /// A null or unconvertible area group is treated as NETTOROHDICHTEABHÄNGIG. Only that group
        /// lets the user pick a pollution category.
        /// </summary>
        private void SetCmbPollutionCategoryEnabled()
        {
            var areaGroup = FogValuesConverter.ToNullableEnum<EFlaechengruppe>(cmbAreaGroup.SelectedDomainValue).
                GetValueOrDefault(EFlaechengruppe.NETTOROHDICHTEABHÄNGIG);
            cmbPollutionCategory.Enabled = areaGroup == EFlaechengruppe.NETTOROHDICHTEABHÄNGIG;
            // In group editing, any other group sets the category from the helper's mapping.
            // Casting the enum to the selected index assumes its numeric values match the domain
            // order.
            if (IsGroupEditing && areaGroup != EFlaechengruppe.NETTOROHDICHTEABHÄNGIG)
            {
                var pollutionCategory = SiteAreaPollutionCategoryHelper.GetPollutionCategoryFromAreaGroup(areaGroup);
                cmbPollutionCategory.SelectedDomainIndex = (int)pollutionCategory;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so after construction this branch also
            // disposes the combobox strategies.
            if (disposing && (components != null))
            {
                components.Dispose();
                DisposeParameterComboboxStrategies();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblStorageConstant;
            System.Windows.Forms.Label lblTravelTimeChannel;
            System.Windows.Forms.Label lblLogTime;
            System.Windows.Forms.Label lblNumberOfStorages;
            System.Windows.Forms.Label lblRunoffConcentration;
            System.Windows.Forms.Label lblRaingauge;
            System.Windows.Forms.Label lblRunoffParameters;
            System.Windows.Forms.Label lblStormInletId;
            System.Windows.Forms.Label lblNameOfTheArea;
            System.Windows.Forms.Label lbSlopeClass;
            System.Windows.Forms.Label lblComment;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label8;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7SiteAreaControl));
            this.nmTotalArea = new FogNumericControl(this.components);
            this.lblTotalAreaUnits = new System.Windows.Forms.Label();
            this.nmTravelTimeSurface = new FogNumericControl(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.nmTravelTimeChannel = new FogNumericControl(this.components);
            this.nmLagTime = new FogNumericControl(this.components);
            this.nmStorageCoefficient = new FogNumericControl(this.components);
            this.nmStoragesCount = new FogNumericControl(this.components);
            this.lblTravelTimeSurface = new System.Windows.Forms.Label();
            this.txtStormInletId = new System.Windows.Forms.TextBox();
            this.txtId = new System.Windows.Forms.TextBox();
            this.chbNoRunoff = new System.Windows.Forms.CheckBox();
            this.btnFindArea = new System.Windows.Forms.Button();
            this.btnFindStormInletId = new System.Windows.Forms.Button();
            this.chbSelectStormInletId = new System.Windows.Forms.CheckBox();
            this.cmbRunoffConcentration = new FOG.Common.FOGDomainControl(this.components);
            this.pnlDirectConcentration = new System.Windows.Forms.Panel();
            this.pnlLagTimeConcentration = new System.Windows.Forms.Panel();
            this.pnlTravelTimesConcentration = new System.Windows.Forms.Panel();
            this.cmbRunoffParameters = new FOG.Common.FOGTableFieldControl(this.components);
            this.cmbRaingauge = new FOG.Common.FOGTableFieldControl(this.components);
            this.btnEditRaingauge = new System.Windows.Forms.Button();
            this.chkIndependentAssignment = new System.Windows.Forms.CheckBox();
            this.btnEditRunoffParameters = new System.Windows.Forms.Button();
            this.cmbSlopeClass = new FOG.Common.FOGDomainControl(this.components);
            this.chkRunoffGeneration2D = new System.Windows.Forms.CheckBox();
            this.chkIsLockedAssignment = new System.Windows.Forms.CheckBox();
            this.chkVirtualLocation = new System.Windows.Forms.CheckBox();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.grbArea = new System.Windows.Forms.GroupBox();
            this.lblGeometricArea = new System.Windows.Forms.Label();
            this.rbModelArea = new System.Windows.Forms.RadioButton();
            this.rbGeometricArea = new System.Windows.Forms.RadioButton();
            this.nmModelArea = new FogNumericControl(this.components);
            this.btnDeleteConnection = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.cmbPollutionCategory = new FOG.Common.FOGDomainControl(this.components);
            this.cmbAreaGroup = new FOG.Common.FOGDomainControl(this.components);
            this.pnlStormwaterTreatmentId = new System.Windows.Forms.Panel();
            this.txtStormwaterTreatment = new System.Windows.Forms.TextBox();
            this.btnFindStormwaterTreatmentId = new System.Windows.Forms.Button();
            this.chkSelectStormwaterId = new System.Windows.Forms.CheckBox();
            this.btnDeleteStormwaterTreatmentConnection = new System.Windows.Forms.Button();
            this.pnlConnectionPoint = new System.Windows.Forms.Panel();
            this.tabRunoffConcentration = new System.Windows.Forms.TabPage();
            this.tab2D = new System.Windows.Forms.TabPage();
            this.pnlConnectionTo2DBuilding = new System.Windows.Forms.Panel();
            this.chk2DBuildingSelect = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btn2DBuildingFind = new System.Windows.Forms.Button();
            this.txt2DBuilding = new System.Windows.Forms.TextBox();
            this.tbAdditionalText = new System.Windows.Forms.TabPage();
            this.lbAdditionalText2 = new System.Windows.Forms.Label();
            this.lbAdditionalText1 = new System.Windows.Forms.Label();
            this.txtAdditionalText2 = new System.Windows.Forms.TextBox();
            this.txtAdditionalText1 = new System.Windows.Forms.TextBox();
            lblStorageConstant = new System.Windows.Forms.Label();
            lblTravelTimeChannel = new System.Windows.Forms.Label();
            lblLogTime = new System.Windows.Forms.Label();
            lblNumberOfStorages = new System.Windows.Forms.Label();
            lblRunoffConcentration = new System.Windows.Forms.Label();
            lblRaingauge = new System.Windows.Forms.Label();
            lblRunoffParameters = new System.Windows.Forms.Label();
            lblStormInletId = new System.Windows.Forms.Label();
            lblNameOfTheArea = new System.Windows.Forms.Label();
            lbSlopeClass = new System.Windows.Forms.Label();
            lblComment = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            this.pnlDirectConcentration.SuspendLayout();
            this.pnlLagTimeConcentration.SuspendLayout();
            this.pnlTravelTimesConcentration.SuspendLayout();
            this.grbArea.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.pnlStormwaterTreatmentId.SuspendLayout();
            this.pnlConnectionPoint.SuspendLayout();
            this.tabRunoffConcentration.SuspendLayout();
            this.tab2D.SuspendLayout();
            this.pnlConnectionTo2DBuilding.SuspendLayout();
            this.tbAdditionalText.SuspendLayout();
            this.SuspendLayout();
            //
            // lblStorageConstant
            //
            resources.ApplyResources(lblStorageConstant, "lblStorageConstant");
            lblStorageConstant.Name = "lblStorageConstant";
            //
            // lblTravelTimeChannel
            //
            resources.ApplyResources(lblTravelTimeChannel, "lblTravelTimeChannel");
            lblTravelTimeChannel.Name = "lblTravelTimeChannel";
            //
            // lblLogTime
            //
            resources.ApplyResources(lblLogTime, "lblLogTime");
            lblLogTime.Name = "lblLogTime";
            //
            // lblNumberOfStorages
            //
            resources.ApplyResources(lblNumberOfStorages, "lblNumberOfStorages");
            lblNumberOfStorages.Name = "lblNumberOfStorages";
            //
            // lblRunoffConcentration
            //
            resources.ApplyResources(lblRunoffConcentration, "lblRunoffConcentration");
            lblRunoffConcentration.Name = "lblRunoffConcentration";
            //
            // lblRaingauge
            //
            resources.ApplyResources(lblRaingauge, "lblRaingauge");
            lblRaingauge.Name = "lblRaingauge";
            //
            // lblRunoffParameters
            //
            resources.ApplyResources(lblRunoffParameters, "lblRunoffParameters");
            lblRunoffParameters.Name = "lblRunoffParameters";
            //
            // lblStormInletId
            //
            resources.ApplyResources(lblStormInletId, "lblStormInletId");
            lblStormInletId.Name = "lblStormInletId";
            //
            // lblNameOfTheArea
            //
            resources.ApplyResources(lblNameOfTheArea, "lblNameOfTheArea");
            lblNameOfTheArea.Name = "lblNameOfTheArea";
            //
            // lbSlopeClass
            //
            resources.ApplyResources(lbSlopeClass, "lbSlopeClass");
            lbSlopeClass.Name = "lbSlopeClass";
            //
            // lblComment
            //
            resources.ApplyResources(lblComment, "lblComment");
            lblComment.Name = "lblComment";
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
            // nmTotalArea
            //
            resources.ApplyResources(this.nmTotalArea, "nmTotalArea");
            this.nmTotalArea.Max = 1000000D;
            this.nmTotalArea.Min = -1000000D;
            this.nmTotalArea.Name = "nmTotalArea";
            this.nmTotalArea.Precision = 4;
            this.nmTotalArea.ReadOnly = true;
            this.nmTotalArea.Value = null;
            //
            // lblTotalAreaUnits
            //
            resources.ApplyResources(this.lblTotalAreaUnits, "lblTotalAreaUnits");
            this.lblTotalAreaUnits.Name = "lblTotalAreaUnits";
            //
            // nmTravelTimeSurface
            //
            resources.ApplyResources(this.nmTravelTimeSurface, "nmTravelTimeSurface");
            this.nmTravelTimeSurface.Max = 1000000D;
            this.nmTravelTimeSurface.Min = -1000000D;
            this.nmTravelTimeSurface.Name = "nmTravelTimeSurface";
            this.nmTravelTimeSurface.Precision = -1;
            this.nmTravelTimeSurface.Value = null;
            //
            // imageList1
            //
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            this.imageList1.Images.SetKeyName(1, "select.png");
            this.imageList1.Images.SetKeyName(2, "delete.png");
            //
            // nmTravelTimeChannel
            //
            resources.ApplyResources(this.nmTravelTimeChannel, "nmTravelTimeChannel");
            this.nmTravelTimeChannel.Max = 1000000D;
            this.nmTravelTimeChannel.Min = -1000000D;
            this.nmTravelTimeChannel.Name = "nmTravelTimeChannel";
            this.nmTravelTimeChannel.Precision = -1;
            this.nmTravelTimeChannel.Value = null;
            //
            // nmLagTime
            //
            resources.ApplyResources(this.nmLagTime, "nmLagTime");
            this.nmLagTime.Max = 1000000D;
            this.nmLagTime.Min = -1000000D;
            this.nmLagTime.Name = "nmLagTime";
            this.nmLagTime.Precision = -1;
            this.nmLagTime.Value = null;
            //
            // nmStorageCoefficient
            //
            resources.ApplyResources(this.nmStorageCoefficient, "nmStorageCoefficient");
            this.nmStorageCoefficient.Max = 1000000D;
            this.nmStorageCoefficient.Min = -1000000D;
            this.nmStorageCoefficient.Name = "nmStorageCoefficient";
            this.nmStorageCoefficient.Precision = -1;
            this.nmStorageCoefficient.Value = null;
            //
            // nmStoragesCount
            //
            resources.ApplyResources(this.nmStoragesCount, "nmStoragesCount");
            this.nmStoragesCount.DataType = FogNumericControl.NumericType.Integer;
            this.nmStoragesCount.Max = int.MaxValue;
            this.nmStoragesCount.Min = int.MinValue;
            this.nmStoragesCount.Name = "nmStoragesCount";
            this.nmStoragesCount.Precision = -1;
            this.nmStoragesCount.Value = null;
            //
            // lblTravelTimeSurface
            //
            resources.ApplyResources(this.lblTravelTimeSurface, "lblTravelTimeSurface");
            this.lblTravelTimeSurface.Name = "lblTravelTimeSurface";
            //
            // txtStormInletId
            //
            resources.ApplyResources(this.txtStormInletId, "txtStormInletId");
            this.txtStormInletId.Name = "txtStormInletId";
            //
            // txtId
            //
            resources.ApplyResources(this.txtId, "txtId");
            this.txtId.Name = "txtId";
            //
            // chbNoRunoff
            //
            resources.ApplyResources(this.chbNoRunoff, "chbNoRunoff");
            this.chbNoRunoff.Name = "chbNoRunoff";
            this.chbNoRunoff.UseVisualStyleBackColor = true;
            //
            // btnFindArea
            //
            resources.ApplyResources(this.btnFindArea, "btnFindArea");
            this.btnFindArea.ImageList = this.imageList1;
            this.btnFindArea.Name = "btnFindArea";
            this.btnFindArea.UseVisualStyleBackColor = true;
            //
            // btnFindStormInletId
            //
            resources.ApplyResources(this.btnFindStormInletId, "btnFindStormInletId");
            this.btnFindStormInletId.ImageList = this.imageList1;
            this.btnFindStormInletId.Name = "btnFindStormInletId";
            this.btnFindStormInletId.UseVisualStyleBackColor = true;
            //
            // chbSelectStormInletId
            //
            resources.ApplyResources(this.chbSelectStormInletId, "chbSelectStormInletId");
            this.chbSelectStormInletId.ImageList = this.imageList1;
            this.chbSelectStormInletId.Name = "chbSelectStormInletId";
            this.chbSelectStormInletId.UseVisualStyleBackColor = true;
            //
            // cmbRunoffConcentration
            //
            resources.ApplyResources(this.cmbRunoffConcentration, "cmbRunoffConcentration");
            this.cmbRunoffConcentration.CanNullValue = false;
            this.cmbRunoffConcentration.Domain = null;
            this.cmbRunoffConcentration.DomainNamesFilter = null;
            this.cmbRunoffConcentration.DomainValuesFilter = null;
            this.cmbRunoffConcentration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunoffConcentration.FormattingEnabled = true;
            this.cmbRunoffConcentration.MaxViewNames = 8;
            this.cmbRunoffConcentration.Name = "cmbRunoffConcentration";
            this.cmbRunoffConcentration.SelectedDomainIndex = -1;
            this.cmbRunoffConcentration.SelectedDomainName = null;
            this.cmbRunoffConcentration.SelectedDomainValue = null;
            this.cmbRunoffConcentration.SelectedIndexChanged += new System.EventHandler(this.cmbRunoffConcentration_SelectedIndexChanged);
            //
            // pnlDirectConcentration
            //
            this.pnlDirectConcentration.Controls.Add(label2);
            this.pnlDirectConcentration.Controls.Add(this.nmStorageCoefficient);
            this.pnlDirectConcentration.Controls.Add(this.nmStoragesCount);
            this.pnlDirectConcentration.Controls.Add(lblStorageConstant);
            this.pnlDirectConcentration.Controls.Add(lblNumberOfStorages);
            resources.ApplyResources(this.pnlDirectConcentration, "pnlDirectConcentration");
            this.pnlDirectConcentration.Name = "pnlDirectConcentration";
            //
            // pnlLagTimeConcentration
            //
            this.pnlLagTimeConcentration.Controls.Add(label3);
            this.pnlLagTimeConcentration.Controls.Add(this.nmLagTime);
            this.pnlLagTimeConcentration.Controls.Add(lblLogTime);
            resources.ApplyResources(this.pnlLagTimeConcentration, "pnlLagTimeConcentration");
            this.pnlLagTimeConcentration.Name = "pnlLagTimeConcentration";
            //
            // pnlTravelTimesConcentration
            //
            this.pnlTravelTimesConcentration.Controls.Add(label4);
            this.pnlTravelTimesConcentration.Controls.Add(this.nmTravelTimeSurface);
            this.pnlTravelTimesConcentration.Controls.Add(label1);
            this.pnlTravelTimesConcentration.Controls.Add(this.nmTravelTimeChannel);
            this.pnlTravelTimesConcentration.Controls.Add(this.lblTravelTimeSurface);
            this.pnlTravelTimesConcentration.Controls.Add(lblTravelTimeChannel);
            resources.ApplyResources(this.pnlTravelTimesConcentration, "pnlTravelTimesConcentration");
            this.pnlTravelTimesConcentration.Name = "pnlTravelTimesConcentration";
            //
            // cmbRunoffParameters
            //
            resources.ApplyResources(this.cmbRunoffParameters, "cmbRunoffParameters");
            this.cmbRunoffParameters.CanNullValue = true;
            this.cmbRunoffParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunoffParameters.FormattingEnabled = true;
            this.cmbRunoffParameters.Name = "cmbRunoffParameters";
            this.cmbRunoffParameters.Sorted = true;
            this.cmbRunoffParameters.UniqueValues = false;
            //
            // cmbRaingauge
            //
            resources.ApplyResources(this.cmbRaingauge, "cmbRaingauge");
            this.cmbRaingauge.CanNullValue = true;
            this.cmbRaingauge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRaingauge.FormattingEnabled = true;
            this.cmbRaingauge.Name = "cmbRaingauge";
            this.cmbRaingauge.Sorted = true;
            this.cmbRaingauge.UniqueValues = false;
            //
            // btnEditRaingauge
            //
            resources.ApplyResources(this.btnEditRaingauge, "btnEditRaingauge");
            this.btnEditRaingauge.Name = "btnEditRaingauge";
            this.btnEditRaingauge.UseVisualStyleBackColor = true;
            //
            // chkIndependentAssignment
            //
            resources.ApplyResources(this.chkIndependentAssignment, "chkIndependentAssignment");
            this.chkIndependentAssignment.Name = "chkIndependentAssignment";
            this.chkIndependentAssignment.UseVisualStyleBackColor = true;
            this.chkIndependentAssignment.CheckedChanged += new System.EventHandler(this.chkIndependentAssignment_CheckedChanged);
            //
            // btnEditRunoffParameters
            //
            resources.ApplyResources(this.btnEditRunoffParameters, "btnEditRunoffParameters");
            this.btnEditRunoffParameters.Name = "btnEditRunoffParameters";
            this.btnEditRunoffParameters.UseVisualStyleBackColor = true;
            //
            // cmbSlopeClass
            //
            resources.ApplyResources(this.cmbSlopeClass, "cmbSlopeClass");
            this.cmbSlopeClass.CanNullValue = false;
            this.cmbSlopeClass.Domain = null;
            this.cmbSlopeClass.DomainNamesFilter = null;
            this.cmbSlopeClass.DomainValuesFilter = null;
            this.cmbSlopeClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSlopeClass.FormattingEnabled = true;
            this.cmbSlopeClass.MaxViewNames = 8;
            this.cmbSlopeClass.Name = "cmbSlopeClass";
            this.cmbSlopeClass.SelectedDomainIndex = -1;
            this.cmbSlopeClass.SelectedDomainName = null;
            this.cmbSlopeClass.SelectedDomainValue = null;
            //
            // chkRunoffGeneration2D
            //
            resources.ApplyResources(this.chkRunoffGeneration2D, "chkRunoffGeneration2D");
            this.chkRunoffGeneration2D.Name = "chkRunoffGeneration2D";
            this.chkRunoffGeneration2D.UseVisualStyleBackColor = true;
            this.chkRunoffGeneration2D.CheckedChanged += new System.EventHandler(this.chkRunoffGeneration2D_CheckedChanged);
            //
            // chkIsLockedAssignment
            //
            resources.ApplyResources(this.chkIsLockedAssignment, "chkIsLockedAssignment");
            this.chkIsLockedAssignment.Name = "chkIsLockedAssignment";
            this.chkIsLockedAssignment.UseVisualStyleBackColor = true;
            //
            // chkVirtualLocation
            //
            resources.ApplyResources(this.chkVirtualLocation, "chkVirtualLocation");
            this.chkVirtualLocation.Name = "chkVirtualLocation";
            this.chkVirtualLocation.UseVisualStyleBackColor = true;
            this.chkVirtualLocation.CheckedChanged += new System.EventHandler(this.chkVirtualLocation_CheckedChanged);
            //
            // txtRemark
            //
            this.txtRemark.AcceptsReturn = true;
            resources.ApplyResources(this.txtRemark, "txtRemark");
            this.txtRemark.Name = "txtRemark";
            //
            // grbArea
            //
            this.grbArea.Controls.Add(this.lblGeometricArea);
            this.grbArea.Controls.Add(this.rbModelArea);
            this.grbArea.Controls.Add(this.rbGeometricArea);
            this.grbArea.Controls.Add(this.nmModelArea);
            this.grbArea.Controls.Add(this.nmTotalArea);
            this.grbArea.Controls.Add(this.lblTotalAreaUnits);
            resources.ApplyResources(this.grbArea, "grbArea");
            this.grbArea.Name = "grbArea";
            this.grbArea.TabStop = false;
            //
            // lblGeometricArea
            //
            resources.ApplyResources(this.lblGeometricArea, "lblGeometricArea");
            this.lblGeometricArea.Name = "lblGeometricArea";
            //
            // rbModelArea
            //
            resources.ApplyResources(this.rbModelArea, "rbModelArea");
            this.rbModelArea.Name = "rbModelArea";
            this.rbModelArea.UseVisualStyleBackColor = true;
            this.rbModelArea.CheckedChanged += new System.EventHandler(this.rbModelArea_CheckedChanged);
            //
            // rbGeometricArea
            //
            resources.ApplyResources(this.rbGeometricArea, "rbGeometricArea");
            this.rbGeometricArea.Checked = true;
            this.rbGeometricArea.Name = "rbGeometricArea";
            this.rbGeometricArea.TabStop = true;
            this.rbGeometricArea.UseVisualStyleBackColor = true;
            //
            // nmModelArea
            //
            resources.ApplyResources(this.nmModelArea, "nmModelArea");
            this.nmModelArea.Max = 1000000D;
            this.nmModelArea.Min = -1000000D;
            this.nmModelArea.Name = "nmModelArea";
            this.nmModelArea.Precision = 4;
            this.nmModelArea.ReadOnly = true;
            this.nmModelArea.Value = null;
            //
            // btnDeleteConnection
            //
            resources.ApplyResources(this.btnDeleteConnection, "btnDeleteConnection");
            this.btnDeleteConnection.ImageList = this.imageList1;
            this.btnDeleteConnection.Name = "btnDeleteConnection";
            this.btnDeleteConnection.UseVisualStyleBackColor = true;
            this.btnDeleteConnection.Click += new System.EventHandler(this.btnDeleteConnection_Click);
            //
            // tabControl
            //
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabRunoffConcentration);
            this.tabControl.Controls.Add(this.tab2D);
            this.tabControl.Controls.Add(this.tbAdditionalText);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            //
            // tabGeneral
            //
            this.tabGeneral.Controls.Add(this.cmbPollutionCategory);
            this.tabGeneral.Controls.Add(label8);
            this.tabGeneral.Controls.Add(this.cmbAreaGroup);
            this.tabGeneral.Controls.Add(label7);
            this.tabGeneral.Controls.Add(this.pnlStormwaterTreatmentId);
            this.tabGeneral.Controls.Add(this.pnlConnectionPoint);
            this.tabGeneral.Controls.Add(this.btnEditRaingauge);
            this.tabGeneral.Controls.Add(this.cmbRaingauge);
            this.tabGeneral.Controls.Add(this.cmbSlopeClass);
            this.tabGeneral.Controls.Add(lblRaingauge);
            this.tabGeneral.Controls.Add(lbSlopeClass);
            this.tabGeneral.Controls.Add(this.grbArea);
            this.tabGeneral.Controls.Add(this.btnEditRunoffParameters);
            this.tabGeneral.Controls.Add(this.chbNoRunoff);
            this.tabGeneral.Controls.Add(this.cmbRunoffParameters);
            this.tabGeneral.Controls.Add(lblRunoffParameters);
            this.tabGeneral.Controls.Add(this.chkVirtualLocation);
            this.tabGeneral.Controls.Add(this.chkIndependentAssignment);
            this.tabGeneral.Controls.Add(this.chkIsLockedAssignment);
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.UseVisualStyleBackColor = true;
            //
            // cmbPollutionCategory
            //
            resources.ApplyResources(this.cmbPollutionCategory, "cmbPollutionCategory");
            this.cmbPollutionCategory.CanNullValue = false;
            this.cmbPollutionCategory.Domain = null;
            this.cmbPollutionCategory.DomainNamesFilter = null;
            this.cmbPollutionCategory.DomainValuesFilter = null;
            this.cmbPollutionCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPollutionCategory.FormattingEnabled = true;
            this.cmbPollutionCategory.MaxViewNames = 8;
            this.cmbPollutionCategory.Name = "cmbPollutionCategory";
            this.cmbPollutionCategory.SelectedDomainIndex = -1;
            this.cmbPollutionCategory.SelectedDomainName = null;
            this.cmbPollutionCategory.SelectedDomainValue = null;
            //
            // cmbAreaGroup
            //
            resources.ApplyResources(this.cmbAreaGroup, "cmbAreaGroup");
            this.cmbAreaGroup.CanNullValue = false;
            this.cmbAreaGroup.Domain = null;
            this.cmbAreaGroup.DomainNamesFilter = null;
            this.cmbAreaGroup.DomainValuesFilter = null;
            this.cmbAreaGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAreaGroup.FormattingEnabled = true;
            this.cmbAreaGroup.MaxViewNames = 8;
            this.cmbAreaGroup.Name = "cmbAreaGroup";
            this.cmbAreaGroup.SelectedDomainIndex = -1;
            this.cmbAreaGroup.SelectedDomainName = null;
            this.cmbAreaGroup.SelectedDomainValue = null;
            this.cmbAreaGroup.SelectedIndexChanged += new System.EventHandler(this.cmbAreaGroup_SelectedIndexChanged);
            //
            // pnlStormwaterTreatmentId
            //
            this.pnlStormwaterTreatmentId.Controls.Add(this.txtStormwaterTreatment);
            this.pnlStormwaterTreatmentId.Controls.Add(this.btnFindStormwaterTreatmentId);
            this.pnlStormwaterTreatmentId.Controls.Add(label5);
            this.pnlStormwaterTreatmentId.Controls.Add(this.chkSelectStormwaterId);
            this.pnlStormwaterTreatmentId.Controls.Add(this.btnDeleteStormwaterTreatmentConnection);
            resources.ApplyResources(this.pnlStormwaterTreatmentId, "pnlStormwaterTreatmentId");
            this.pnlStormwaterTreatmentId.Name = "pnlStormwaterTreatmentId";
            //
            // txtStormwaterTreatment
            //
            resources.ApplyResources(this.txtStormwaterTreatment, "txtStormwaterTreatment");
            this.txtStormwaterTreatment.Name = "txtStormwaterTreatment";
            this.txtStormwaterTreatment.TextChanged += new System.EventHandler(this.txtStormwaterTreatment_TextChanged);
            this.txtStormwaterTreatment.Leave += new System.EventHandler(this.txtStormwaterTreatment_Leave);
            //
            // btnFindStormwaterTreatmentId
            //
            resources.ApplyResources(this.btnFindStormwaterTreatmentId, "btnFindStormwaterTreatmentId");
            this.btnFindStormwaterTreatmentId.ImageList = this.imageList1;
            this.btnFindStormwaterTreatmentId.Name = "btnFindStormwaterTreatmentId";
            this.btnFindStormwaterTreatmentId.UseVisualStyleBackColor = true;
            //
            // chkSelectStormwaterId
            //
            resources.ApplyResources(this.chkSelectStormwaterId, "chkSelectStormwaterId");
            this.chkSelectStormwaterId.ImageList = this.imageList1;
            this.chkSelectStormwaterId.Name = "chkSelectStormwaterId";
            this.chkSelectStormwaterId.UseVisualStyleBackColor = true;
            //
            // btnDeleteStormwaterTreatmentConnection
            //
            resources.ApplyResources(this.btnDeleteStormwaterTreatmentConnection, "btnDeleteStormwaterTreatmentConnection");
            this.btnDeleteStormwaterTreatmentConnection.ImageList = this.imageList1;
            this.btnDeleteStormwaterTreatmentConnection.Name = "btnDeleteStormwaterTreatmentConnection";
            this.btnDeleteStormwaterTreatmentConnection.UseVisualStyleBackColor = true;
            this.btnDeleteStormwaterTreatmentConnection.Click += new System.EventHandler(this.btnDeleteStormwaterTreatmentConnection_Click);
            //
            // pnlConnectionPoint
            //
            this.pnlConnectionPoint.Controls.Add(this.txtStormInletId);
            this.pnlConnectionPoint.Controls.Add(this.btnFindStormInletId);
            this.pnlConnectionPoint.Controls.Add(lblStormInletId);
            this.pnlConnectionPoint.Controls.Add(this.chbSelectStormInletId);
            this.pnlConnectionPoint.Controls.Add(this.btnDeleteConnection);
            resources.ApplyResources(this.pnlConnectionPoint, "pnlConnectionPoint");
            this.pnlConnectionPoint.Name = "pnlConnectionPoint";
            //
            // tabRunoffConcentration
            //
            this.tabRunoffConcentration.Controls.Add(this.cmbRunoffConcentration);
            this.tabRunoffConcentration.Controls.Add(lblRunoffConcentration);
            this.tabRunoffConcentration.Controls.Add(this.pnlTravelTimesConcentration);
            this.tabRunoffConcentration.Controls.Add(this.pnlDirectConcentration);
            this.tabRunoffConcentration.Controls.Add(this.pnlLagTimeConcentration);
            resources.ApplyResources(this.tabRunoffConcentration, "tabRunoffConcentration");
            this.tabRunoffConcentration.Name = "tabRunoffConcentration";
            this.tabRunoffConcentration.UseVisualStyleBackColor = true;
            //
            // tab2D
            //
            this.tab2D.Controls.Add(this.pnlConnectionTo2DBuilding);
            this.tab2D.Controls.Add(this.chkRunoffGeneration2D);
            resources.ApplyResources(this.tab2D, "tab2D");
            this.tab2D.Name = "tab2D";
            this.tab2D.UseVisualStyleBackColor = true;
            //
            // pnlConnectionTo2DBuilding
            //
            this.pnlConnectionTo2DBuilding.Controls.Add(this.chk2DBuildingSelect);
            this.pnlConnectionTo2DBuilding.Controls.Add(this.label6);
            this.pnlConnectionTo2DBuilding.Controls.Add(this.btn2DBuildingFind);
            this.pnlConnectionTo2DBuilding.Controls.Add(this.txt2DBuilding);
            resources.ApplyResources(this.pnlConnectionTo2DBuilding, "pnlConnectionTo2DBuilding");
            this.pnlConnectionTo2DBuilding.Name = "pnlConnectionTo2DBuilding";
            //
            // chk2DBuildingSelect
            //
            resources.ApplyResources(this.chk2DBuildingSelect, "chk2DBuildingSelect");
            this.chk2DBuildingSelect.ImageList = this.imageList1;
            this.chk2DBuildingSelect.Name = "chk2DBuildingSelect";
            this.chk2DBuildingSelect.UseVisualStyleBackColor = true;
            //
            // label6
            //
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            //
            // btn2DBuildingFind
            //
            resources.ApplyResources(this.btn2DBuildingFind, "btn2DBuildingFind");
            this.btn2DBuildingFind.ImageList = this.imageList1;
            this.btn2DBuildingFind.Name = "btn2DBuildingFind";
            this.btn2DBuildingFind.UseVisualStyleBackColor = true;
            //
            // txt2DBuilding
            //
            resources.ApplyResources(this.txt2DBuilding, "txt2DBuilding");
            this.txt2DBuilding.Name = "txt2DBuilding";
            //
            // tbAdditionalText
            //
            this.tbAdditionalText.Controls.Add(this.lbAdditionalText2);
            this.tbAdditionalText.Controls.Add(this.lbAdditionalText1);
            this.tbAdditionalText.Controls.Add(this.txtAdditionalText2);
            this.tbAdditionalText.Controls.Add(this.txtAdditionalText1);
            resources.ApplyResources(this.tbAdditionalText, "tbAdditionalText");
            this.tbAdditionalText.Name = "tbAdditionalText";
            this.tbAdditionalText.UseVisualStyleBackColor = true;
            //
            // lbAdditionalText2
            //
            resources.ApplyResources(this.lbAdditionalText2, "lbAdditionalText2");
            this.lbAdditionalText2.Name = "lbAdditionalText2";
            //
            // lbAdditionalText1
            //
            resources.ApplyResources(this.lbAdditionalText1, "lbAdditionalText1");
            this.lbAdditionalText1.Name = "lbAdditionalText1";
            //
            // txtAdditionalText2
            //
            this.txtAdditionalText2.AcceptsReturn = true;
            resources.ApplyResources(this.txtAdditionalText2, "txtAdditionalText2");
            this.txtAdditionalText2.Name = "txtAdditionalText2";
            //
            // txtAdditionalText1
            //
            this.txtAdditionalText1.AcceptsReturn = true;
            resources.ApplyResources(this.txtAdditionalText1, "txtAdditionalText1");
            this.txtAdditionalText1.Name = "txtAdditionalText1";
            //
            // He7SiteAreaControl
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(lblComment);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.txtId);
            this.Controls.Add(lblNameOfTheArea);
            this.Controls.Add(this.btnFindArea);
            this.Name = "He7SiteAreaControl";
            this.pnlDirectConcentration.ResumeLayout(false);
            this.pnlDirectConcentration.PerformLayout();
            this.pnlLagTimeConcentration.ResumeLayout(false);
            this.pnlLagTimeConcentration.PerformLayout();
            this.pnlTravelTimesConcentration.ResumeLayout(false);
            this.pnlTravelTimesConcentration.PerformLayout();
            this.grbArea.ResumeLayout(false);
            this.grbArea.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.pnlStormwaterTreatmentId.ResumeLayout(false);
            this.pnlStormwaterTreatmentId.PerformLayout();
            this.pnlConnectionPoint.ResumeLayout(false);
            this.pnlConnectionPoint.PerformLayout();
            this.tabRunoffConcentration.ResumeLayout(false);
            this.tabRunoffConcentration.PerformLayout();
            this.tab2D.ResumeLayout(false);
            this.pnlConnectionTo2DBuilding.ResumeLayout(false);
            this.pnlConnectionTo2DBuilding.PerformLayout();
            this.tbAdditionalText.ResumeLayout(false);
            this.tbAdditionalText.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Component Designer generated fields

        /// <summary>
        /// Container given to the numeric and domain controls and the image list when they are
        /// created; it is disposed in Dispose.
        /// </summary>
        private IContainer components;
        protected FogNumericControl nmTotalArea;
        protected Label lblTotalAreaUnits;
        protected FogNumericControl nmTravelTimeSurface;
        protected ImageList imageList1;
        protected FogNumericControl nmTravelTimeChannel;
        protected FogNumericControl nmLagTime;
        protected FogNumericControl nmStorageCoefficient;
        protected FogNumericControl nmStoragesCount;
        protected Label lblTravelTimeSurface;
        protected TextBox txtStormInletId;
        protected TextBox txtId;
        protected CheckBox chbNoRunoff;
        protected Button btnFindArea;
        protected Button btnFindStormInletId;
        protected CheckBox chbSelectStormInletId;
        protected FOGDomainControl cmbRunoffConcentration;
        private Panel pnlDirectConcentration;
        private Panel pnlLagTimeConcentration;
        private Panel pnlTravelTimesConcentration;
        protected FOGTableFieldControl cmbRunoffParameters;
        protected FOGTableFieldControl cmbRaingauge;
        protected CheckBox chkIndependentAssignment;
        private Button btnEditRaingauge;
        private Button btnEditRunoffParameters;
        protected FOGDomainControl cmbSlopeClass;
        protected CheckBox chkRunoffGeneration2D;
        protected CheckBox chkIsLockedAssignment;
        protected CheckBox chkVirtualLocation;
        private TextBox txtRemark;
        private GroupBox grbArea;
        protected FogNumericControl nmModelArea;
        protected RadioButton rbGeometricArea;
        protected RadioButton rbModelArea;
        protected Label lblGeometricArea;
        protected Button btnDeleteConnection;
        private TabControl tabControl;
        private TabPage tabGeneral;
        private TabPage tabRunoffConcentration;
        private TabPage tab2D;
        private Panel pnlConnectionPoint;
        private Panel pnlStormwaterTreatmentId;
        protected TextBox txtStormwaterTreatment;
        protected Button btnFindStormwaterTreatmentId;
        protected CheckBox chkSelectStormwaterId;
        protected Button btnDeleteStormwaterTreatmentConnection;
        private Panel pnlConnectionTo2DBuilding;
        protected CheckBox chk2DBuildingSelect;
        private Label label6;
        protected Button btn2DBuildingFind;
        protected TextBox txt2DBuilding;
        private TabPage tbAdditionalText;
        private Label lbAdditionalText2;
        private Label lbAdditionalText1;
        private TextBox txtAdditionalText2;
        private TextBox txtAdditionalText1;
        protected FOGDomainControl cmbAreaGroup;
        protected FOGDomainControl cmbPollutionCategory;

        #endregion

    }
}
