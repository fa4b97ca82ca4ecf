/*
 * Binds an estate area object to a WinForms editor and keeps the runoff controls consistent with
 * it. The bound constructor registers data and find strategies for each property, calls Init with
 * the object, sets the concentration panels, and then builds two parameter-set combobox strategies
 * for the raingauge and the runoff parameters. Those strategies are initialized in OnLoad and
 * disposed through the designer's Dispose. Changes to the no-runoff property, and changes of the
 * concentration selection, decide which panels are enabled. When no-runoff is switched on, the
 * dependent runoff values on the object are cleared.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.SpecificObjects.Parameters;
using System.Windows.Forms;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Objects.EstateArea
{
    internal partial class He7EstateAreaControl : FogObjectControl
    {
        /// <summary>
        /// Starts empty in the parameterless constructor, so OnLoad and disposal have a list to
        /// walk even when no object is bound; InitializeParameterComboboxStrategies replaces it.
        /// </summary>
        private List<FogParameterSetComboboxStrategy> m_parameterSetComboboxStrategies;

        public He7EstateAreaControl()
        {
            InitializeComponent();

            // Overrides the designer's Precision of -1 for the read-only total area display.
            nmTotalArea.Precision = 5;

            m_parameterSetComboboxStrategies = new List<FogParameterSetComboboxStrategy>();
        }

        public He7EstateAreaControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            InitializeControlBindingToElement(objectGroupFactory, groupName);

            // Auto binding
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.NewEstateAreas.ID, FogObjectPropertyType.String, txtId));
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.REMARK, FogObjectPropertyType.String, txtRemark));
            AddControlStrategy(new FogDataControlStrategy(
                He7StructureConstants.NewEstateAreas.NEW_ESTATE_TYPE, FogObjectPropertyType.Domain, cmbType));
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.STORM_INLET_ID, 
                FogObjectPropertyType.String, txtStormInletIdInternal));

			AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.NO_RUNOFF, FogObjectPropertyType.Boolean, chbNoRunoff));
            // Bound through a literal property name rather than a structure constant; the designer
            // makes this field read-only, so it only displays the value.
            AddControlStrategy(new FogDataControlStrategy("TotalArea", FogObjectPropertyType.Double, nmTotalArea));
            // Field-typed bindings with a Lookup fill their combobox from the rows of the named
            // parameter element.
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.PARAMETER_SET_ID, FogObjectPropertyType.Field, cmbRunoffParameters)
            {
                Lookup = new FogControlLookupSource(He7StructureConstants.RunoffParameters.ELEMENT_NAME),
            });
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.RAINGAUGE_ID, FogObjectPropertyType.Field, cmbRaingauge)
            {
                Lookup = new FogControlLookupSource(He7StructureConstants.Raingauge.ELEMENT_NAME),
            });
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.RUNOFF_CONCENTRATION, FogObjectPropertyType.Domain, cmbRunoffConcentration));
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.STORAGES_COUNT, FogObjectPropertyType.Integer, nmStoragesCount));
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.STORAGE_COEFFICIENT, FogObjectPropertyType.Double, nmStorageCoefficient));
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.TRAVEL_TIME_CHANNEL, FogObjectPropertyType.Double, nmTravelTimeChannel));
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.TRAVEL_TIME_SURFACE, FogObjectPropertyType.Double, nmTravelTimeSurface));
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.LAG_TIME, FogObjectPropertyType.Double, nmLagTime));
            AddControlStrategy(new FogDataControlStrategy(He7StructureConstants.SiteAreas.SLOPE_CLASS, FogObjectPropertyType.Domain, cmbSlopeClass));
            // Each find strategy pairs a button with the property it fills and the element it
            // searches: areas for the ID, connection points for the storm inlet.
            AddControlStrategy(new FogFindControlStrategy(He7StructureConstants.NewEstateAreas.ID,
                                                          He7StructureConstants.NewEstateAreas.ELEMENT_NAME, btnFindArea));
			AddControlStrategy(new FogFindControlStrategy(He7StructureConstants.SiteAreas.STORM_INLET_ID,
														  StructureConstants.ConnectionPoints.ELEMENT_NAME, btnFindStormConnection));
			// With no object, the ID box and both find buttons are disabled, but all strategies
			// are still registered before Init.
			if (fogObject == null)
			{
				txtId.Enabled = false;
				btnFindArea.Enabled = btnFindStormConnection.Enabled = false;
			}

		    Init(fogObject);
            // Sets the panels once from the loaded concentration value, because the
            // SelectedIndexChanged handler only reacts to later changes.
            UpdateConcentrationControls();
            
            // Runs after Init, so each strategy captures the Structure value as it stands at that
            // point.
            InitializeParameterComboboxStrategies(objectGroupFactory);

            ControlHelpCode = FogHelpCodes.Unknown;
        }

        private void InitializeParameterComboboxStrategies(IFogObjectGroupFactory objectGroupFactory)
        {
            // Each entry ties an edit button to its combobox and to the parameter element it
            // edits.
            m_parameterSetComboboxStrategies = new List<FogParameterSetComboboxStrategy>()
            {
                new FogParameterSetComboboxStrategy()
                {
                    EditorButton = btnEditRaingauge,
                    ContentCombobox = cmbRaingauge,
                    OwnerWindow = this,
                    Structure = Structure,
                    ParameterElementName = He7StructureConstants.Raingauge.ELEMENT_NAME
                },
                new FogParameterSetComboboxStrategy()
                {
                    EditorButton = btnEditRunoffParameters,
                    ContentCombobox = cmbRunoffParameters,
                    OwnerWindow = this,
                    Structure = Structure,
                    ParameterElementName = He7StructureConstants.RunoffParameters.ELEMENT_NAME
                }
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Initialization waits for OnLoad, so the strategies start only once the control is
            // being shown.
            foreach (var parameterSetComboboxStrategy in m_parameterSetComboboxStrategies)
            {
                parameterSetComboboxStrategy.Initialize();
            }
        }

        /// <summary>
        /// Reached only from the designer's Dispose when disposing is true and components is not
        /// null; the null check covers a list that was never set.
        /// </summary>
        private void DisposeParameterComboboxStrategies()
        {
            if (m_parameterSetComboboxStrategies == null)
                return;

            foreach (var parameterSetComboboxStrategy in m_parameterSetComboboxStrategies)
            {
                parameterSetComboboxStrategy.Dispose();
            }
        }

        public override void AfterInit()
        {
            // Brings the runoff panel's enabled state into line with the checkbox before the base
            // class completes initialization.
            UpdateControlDependingOnNoRunoff();
            base.AfterInit();
        }

        public override void ApplyValueToControl(string name, object value)
        {
            base.ApplyValueToControl(name, value);

            // Reacts only to the no-runoff property, only while editing a single item, and only
            // when change events are not being ignored; other cases just apply the value to the
            // control.
            if (name == He7StructureConstants.SiteAreas.NO_RUNOFF && !m_ignoreChangeEvents && IsSingleItemEditing)
            {
                UpdateControlDependingOnNoRunoff();

                // A null value converts to false, so only a true value clears the storm inlet,
                // raingauge, storage and timing values; they are set with no validation, which
                // lets several values be written in a row without checks on each one.
                if (Convert.ToBoolean(value))
                {
                    m_object.SetValueNoValidation(He7StructureConstants.SiteAreas.STORM_INLET_ID, null);
                    m_object.SetValueNoValidation(He7StructureConstants.SiteAreas.RAINGAUGE_ID, null);
                    m_object.SetValueNoValidation(He7StructureConstants.SiteAreas.STORAGES_COUNT, null);
                    m_object.SetValueNoValidation(He7StructureConstants.SiteAreas.STORAGE_COEFFICIENT, null);
                    m_object.SetValueNoValidation(He7StructureConstants.SiteAreas.LAG_TIME, null);
                    m_object.SetValueNoValidation(He7StructureConstants.SiteAreas.TRAVEL_TIME_CHANNEL, null);
                    m_object.SetValueNoValidation(He7StructureConstants.SiteAreas.TRAVEL_TIME_SURFACE, null);
                }
            }
        }
        
        private void cmbRunoffConcentration_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateConcentrationControls();
        }

        protected void UpdateControlDependingOnNoRunoff()
        {
            // Disabling this panel also disables the raingauge and all three concentration panels;
            // the runoff parameter combobox, its edit button and the storm inlet group lie outside
            // it and stay enabled.
            pnlRunoffParameters.Enabled = !chbNoRunoff.Checked;
        }

        protected void UpdateConcentrationControls()
        {
            // An empty or unrecognized selection falls back to Direct. Direct enables the storage
            // panel, TravelTime enables the two travel times, and any other value enables the lag
            // time panel, so only one of the three panels is ever enabled at a time.
            var concentration = FogValuesConverter.ToEnum(cmbRunoffConcentration.SelectedDomainValue, RunoffConcentrations.Direct);
            if (concentration == RunoffConcentrations.Direct)
            {
                pnlDirectConcentration.Enabled = true;
                pnlLagTimeConcentration.Enabled = pnlTravelTimesConcentration.Enabled = false;
            }
            else if (concentration == RunoffConcentrations.TravelTime)
            {
                pnlTravelTimesConcentration.Enabled = true;
                pnlLagTimeConcentration.Enabled = pnlDirectConcentration.Enabled = false;
            }
            else
            {
                pnlLagTimeConcentration.Enabled = true;
                pnlDirectConcentration.Enabled = pnlTravelTimesConcentration.Enabled = false;
            }
        }
    }
}
