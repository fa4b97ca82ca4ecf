/*
 * Edits an external area object in a WinForms control by pairing each property of the object with
 * the child control that shows it, and adds find and select buttons for the area name and its
 * manhole. Two parameter-set combobox strategies, for flow patterns and raingauges, are created in
 * the constructor but initialized only in OnLoad. A grid strategy shows the area's Cn area list.
 * It is filled from the object's dataset only in single-item editing, and its ExternalAreaId
 * follows any later change to Name. In group editing the ID field, the find button and the whole
 * Cn area grid are disabled, and the add and delete handlers return early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.CnAreas;
using FOG.Project.Objects;
using FOG.Project.Objects.RowDataset;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.Objects.ExternalArea
{
    public partial class He7ExternalAreaControl : FogObjectControl
    {
        /// <summary>
        /// Create a new instance of a <see cref="He7ExternalAreaControl"/>
        /// </summary>
        public He7ExternalAreaControl()
        {
            // The parameterized constructor chains here, so every child control exists before any
            // strategy below refers to it.
            InitializeComponent();
        }

        /// <summary>
        /// Create a new instance of a <see cref="He7ExternalAreaControl"/>
        /// </summary>
        /// <param name="fogObject">Input object to control. Can be null</param>
        /// <param name="groupName">Input group name</param>
        /// <param name="objectGroupFactory">Input reference to the object group factory</param>
        public He7ExternalAreaControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            :this()
        {
            InitializeControlBindingToElement(objectGroupFactory, groupName);

            // Each strategy pairs a property name of the controlled object with the control that
            // shows it and the kind of value it holds.
            AddControlStrategy(new FogDataControlStrategy("Name", FogObjectPropertyType.String, txtAreaID));
            AddControlStrategy(new FogDataControlStrategy("Comments", FogObjectPropertyType.String, txtRemark));
            AddControlStrategy(new FogDataControlStrategy("ManholeId", FogObjectPropertyType.String, txtManholeID));

            var lengthStrategy = new FogDataControlStrategy(
                "Length", FogObjectPropertyType.Double, nmLength);
            AddControlStrategy(lengthStrategy);

            var fromHeightStrategy = new FogDataControlStrategy(
                "FromHeight", FogObjectPropertyType.Double, nmFromHeight);
            AddControlStrategy(fromHeightStrategy);

            var toHeightStrategy = new FogDataControlStrategy(
                "ToHeight", FogObjectPropertyType.Double, nmToHeight);
            AddControlStrategy(toHeightStrategy);

            var baseDischargeRateStrategy = new FogDataControlStrategy(
                "BaseDischargeRate", FogObjectPropertyType.Double, nmBaseDischargeRate);
            AddControlStrategy(baseDischargeRateStrategy);

            var flowPatternStrategy = new FogDataControlStrategy(
                "TimePatternId", FogObjectPropertyType.Field, cmbFlowPattern);
            // Field-typed properties also carry a lookup source naming the element whose entries
            // fill the combobox; the same names are reused as ParameterElementName further down.
            flowPatternStrategy.Lookup = new FogControlLookupSource("FlowPatterns");
            AddControlStrategy(flowPatternStrategy);

            var raingaugeStrategy = new FogDataControlStrategy(
                "RaingaugeId", FogObjectPropertyType.Field, cmbRaingauge);
            raingaugeStrategy.Lookup = new FogControlLookupSource("Raingauge");
            AddControlStrategy(raingaugeStrategy);

            var calculationMethodStrategy = new FogDataControlStrategy(
                "CalculationMethod", FogObjectPropertyType.Domain, cmbCalculationMethod);
            AddControlStrategy(calculationMethodStrategy);

            // Slope, orohydrographic factor, total area and not-allocated area are bound to
            // numeric controls that InitializeComponent sets to ReadOnly, so they only display
            // these values.
            var slopeStrategy = new FogDataControlStrategy(
                "Slope", FogObjectPropertyType.Double, nmSlope);
            AddControlStrategy(slopeStrategy);

            var orohydrographicStrategy = new FogDataControlStrategy(
                "OrohydrographicFactor", FogObjectPropertyType.Double, nmOrohydrographicFactor);
            AddControlStrategy(orohydrographicStrategy);

            var totalAreaStrategy = new FogDataControlStrategy(
                "TotalArea", FogObjectPropertyType.Double, nmTotalAssignedArea);
            AddControlStrategy(totalAreaStrategy);

            var notAssignedAreaStrategy = new FogDataControlStrategy(
                "NotAllocatedArea", FogObjectPropertyType.Double, nmUnallocatedCnArea);
            AddControlStrategy(notAssignedAreaStrategy);

            var findStrategy = new FogFindControlStrategy("Name", "ExternalAreas", btnFindExternalArea);
            AddControlStrategy(findStrategy);

            // The manhole find button and the select checkbox both work on the same ManholeId
            // property against the Manhole element.
            var findStrategyManhole = new FogFindControlStrategy("ManholeId", "Manhole", btnFindManhole);

            AddControlStrategy(findStrategyManhole);

            AddControlStrategy(new FogSelectControlStrategy("ManholeId", "Manhole", chkSelectManhole));

            // The object is handed over only after every data, find and select strategy has been
            // added; the parameter and grid strategies are created after this call.
            Init(fogObject);

            InitializeParameterComboboxStrategies(objectGroupFactory);
            InitializeCnAreasGridStrategy();

            if (IsGroupEditing)
            {
                // The chained assignment sets all five Enabled properties to false; the local only
                // receives that false. The name and the Cn area list belong to one object, so they
                // are locked when several objects are edited together.
                var editable = txtAreaID.Enabled = btnFindExternalArea.Enabled =
                btnAdd.Enabled = btnDelete.Enabled = dgvCnAreas.Enabled = false;
            }
            ControlHelpCode = FogHelpCodes.HeExternalAreas;
        }

        /// <summary>
        /// Gets the cn area dataset of the controlled external area.
        /// </summary>
        private He7CnAreaDataset CnAreaDataset
        {
            // Casts the controlled object, so it throws InvalidCastException if m_object is not a
            // He7ExternalAreaObject; it is read in OnLoad and btnAdd_Click.
            get { return ((He7ExternalAreaObject)m_object).CnAreaDataset; }
        }

        /// <summary>
        /// Holds the two strategies created in the constructor; it stays null if only the default
        /// constructor ran, which DisposeParameterComboboxStrategies checks for.
        /// </summary>
        private List<FogParameterSetComboboxStrategy> m_parameterSetComboboxStrategies;
        /// <summary>
        /// Initialize parameter set combobox strategies
        /// </summary>
        /// <param name="objectGroupFactory">Input object group factory</param>
        private void InitializeParameterComboboxStrategies(IFogObjectGroupFactory objectGroupFactory)
        {
            // Each entry ties an edit button to its combobox and to the parameter element it
            // edits, and takes Structure as it stands when this method runs, after Init.
            m_parameterSetComboboxStrategies = new List<FogParameterSetComboboxStrategy>()
                {
                    new FogParameterSetComboboxStrategy()
                        {
                        EditorButton = btnEditFlowPatterns,
                        ContentCombobox = cmbFlowPattern,
                        OwnerWindow = this,
                        Structure = Structure,
                        ParameterElementName = "FlowPatterns"
                    },
                new FogParameterSetComboboxStrategy()
                {
                    EditorButton = btnEditRaingauge,
                    ContentCombobox = cmbRaingauge,
                    OwnerWindow = this,
                    Structure = Structure,
                    ParameterElementName = "Raingauge"
                }
            };
        }

        private He7CnAreasGridViewStrategy m_cnAreasGridViewStrategy;
        /// <summary>
        /// Initialize the external area cn area grid strategy
        /// </summary>
        private void InitializeCnAreasGridStrategy()
        {
            m_cnAreasGridViewStrategy = new He7CnAreasGridViewStrategy()
                {
                    DataGrid = dgvCnAreas
                };
            // Cn accepts integers from 25 to 100 and Area accepts doubles of 0 or more;
            // btnAdd_Click creates new rows at these lower bounds (Cn 25, Area 0).
            m_cnAreasGridViewStrategy.BindToColumn(colCn, ia => ia.Cn,
                                                   new FogSpecialObjectTableIntegerColumn { MinValue = 25, MaxValue = 100 });
            m_cnAreasGridViewStrategy.BindToColumn(colArea, ia => ia.Area,
                                                   new FogSpecialObjectTableDoubleColumn { MinValue = 0d });
        }

        /// <summary>
        /// On load, initialize combo strategies.
        /// </summary>
        /// <param name="e">input eventargs</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first; the strategies are initialized here and not in the
            // constructor.
            base.OnLoad(e);
            try
            {
                foreach (
                    var parameterSetComboboxStrategy in m_parameterSetComboboxStrategies)
                {
                    parameterSetComboboxStrategy.Initialize();
                }

                // In group editing there is no single Cn area dataset, so the grid is left
                // unfilled.
                if (IsSingleItemEditing)
                {
                    // The dataset must be assigned before Initialize, and ExternalAreaId set
                    // before UpdateValues, so the values shown belong to this area.
                    m_cnAreasGridViewStrategy.CnAreaDataset = CnAreaDataset;
                    m_cnAreasGridViewStrategy.Initialize();
                    m_cnAreasGridViewStrategy.ExternalAreaId =
                        m_object.ID;
                    m_cnAreasGridViewStrategy.UpdateValues();
                }
            }
            catch (Exception ex)
            {
                // Any failure while setting up is shown as a message instead of escaping OnLoad.
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <inheritdoc/>
        public override void ApplyValueToControl(string name, object value)
        {
            // The base class applies the value first. A later change of Name then becomes the grid
            // strategy's ExternalAreaId; the cast throws if a non-string value arrives.
            base.ApplyValueToControl(name, value);
            if (IsSingleItemEditing &&
                name == "Name")
            {
                m_cnAreasGridViewStrategy.ExternalAreaId = (string)value;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (IsGroupEditing)
            {
                return;
            }
            try
            {
                // The new item is added to the dataset's editable set rather than to the grid,
                // with Cn and Area set to the smallest values the grid columns accept.
                var item = CnAreaDataset.CreateNewItem();
                item.Cn = 25;
                item.Area = 0;
                CnAreaDataset.AddToCurrentlyEditable(item);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (IsGroupEditing)
            {
                return;
            }
            try
            {
                // Removes the rows selected in the grid through the strategy that owns the grid
                // binding.
                m_cnAreasGridViewStrategy.RemoveSelected();
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // The parameter strategies are disposed together with components, only on explicit
            // disposal; a finalizer call skips both.
            if (disposing && (components != null))
            {
                components.Dispose();
                DisposeParameterComboboxStrategies();
            }
            base.Dispose(disposing);
        }

        private void DisposeParameterComboboxStrategies()
        {
            // Nothing to release when the strategies were never created.
            if (m_parameterSetComboboxStrategies == null)
            {
                return;
            }

            foreach (
                var parameterSetComboboxStrategy in m_parameterSetComboboxStrategies)
            {
                parameterSetComboboxStrategy.Dispose();
            }
        }
    }
}
