/*
 * Provides the editor panel for a point flow source object, linking its form controls to object
 * properties. The constructor registers control strategies for the ID, comment, location and
 * source fields, builds the pollutant grid strategy and the parameter-set comboboxes, and only
 * then calls Init with the object. OnLoad finishes the setup: it initializes the comboboxes and,
 * in single-item editing, fills the pollutant grid. Changes to the source type, sewage type and
 * independent-assignment box re-run the methods that enable or disable controls. The designer's
 * Dispose releases the combobox strategies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.Assistants;
using FOG.Project.HystemExtran7.Objects.PointFlowSource;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.PointSourcePollutants;
using FOG.Project.Objects;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7
{
	internal partial class He7PointFlowSourceControl : He7RunoffObjectControl
	{
		/// <summary>
		/// Assigned only in the parameterized constructor. ApplyValueToControl keeps its
		/// PointSourceId in step with the object's "Name" value.
		/// </summary>
		private readonly He7PointFlowSourcePollutantGridStrategy
			m_gridStrategy;

		/// <summary>
		/// Filled by InitializeParameterComboboxStrategies and initialized in OnLoad.
		/// DisposeParameterComboboxStrategies returns early while this is still null.
		/// </summary>
		private List<FogParameterSetComboboxStrategy>
			m_parameterSetComboboxStrategies;

		/// <summary>
		/// Reads cmbSource's selected domain value as an enum and passes InflowModel to the
		/// converter as its fallback argument. UpdateControlsBySourceType reads it on every call.
		/// </summary>
		private He7PointSourceSourceType? SourceType =>
			FogValuesConverter.ToEnum<He7PointSourceSourceType>(
				cmbSource.SelectedDomainValue, He7PointSourceSourceType.InflowModel);

		/// <summary>
		/// Casts the edited object to the point flow source type. Only the single-item branch of
		/// OnLoad reads this.
		/// </summary>
		private He7PointSourcePollutantDataset PointSourcePollutantsDataset => ((He7PointFlowSourceObject) m_object).PointSourcePollutantsDataset;

		public He7PointFlowSourceControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The bindings are registered before Init(fogObject) so that Init finds a strategy for
		/// each property. UpdateControlsBySourceType runs after Init so the enabled panels match
		/// the loaded source.
		/// </summary>
		public He7PointFlowSourceControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
			: this()
		{
			txtHouseNumber.MaxLength = 10;

            // initialize control to element binding
            InitializeControlBindingToElement(objectGroupFactory, groupName);

			// The grid strategy works on dgvPollutants. Each BindToColumn below maps one designer
			// column to a property of a pollutant row.
			m_gridStrategy = new He7PointFlowSourcePollutantGridStrategy
			{
				DataGrid = dgvPollutants
			};

            // Binding Grid -> Fields
            m_gridStrategy.BindToColumn(colPollutantName, listItem => listItem.PollutantName,
                                        new FogSpecialObjectTableStringColumn());
            m_gridStrategy.BindToColumn(colComment, listItem => listItem.Comments,
                                        new FogSpecialObjectTableStringColumn());
			m_gridStrategy.BindToColumn(colConcentration, listItem => listItem.Concentration,
										new FogSpecialObjectTableDoubleColumn());

            // The time pattern column looks up its choices in the TimePatternID field of the
            // FlowPatterns element. cmbFlowPattern draws on that same element.
            m_gridStrategy.BindToColumn(colTimePattern, listItem => listItem.TimePatternId,
                                        new FogSpecialObjectTableStringColumn
                                        {
											// ReSharper disable once StringLiteralTypo
											Lookup = new FogTableColumnLookupFromElement { ElementName = "FlowPatterns", FieldName = "TimePatternID" }
                                        });

            AddControlStrategy(new FogDataControlStrategy("Name", FogObjectPropertyType.String, txtPointSourceID));
            AddControlStrategy(new FogFindControlStrategy("Name", "PointSource", btnFindPointSource));
            AddControlStrategy(new FogDataControlStrategy("Comments", FogObjectPropertyType.String, txtComment));
            AddLocationTabBindings();
            AddSourceTabBindings();

            // parameter combobox initialization
            InitializeParameterComboboxStrategies();
			SetFilterForMeasurementData();

			// init data from the database
            if (fogObject == null)
            {
                txtPointSourceID.Enabled = false;
                btnFindPointSource.Enabled = false;
                btnFindInletId.Enabled = false;
            }

            Init(fogObject);
            UpdateControlsBySourceType();
            ControlHelpCode = FogHelpCodes.InfoPointFlowSource;
		}

        private void AddLocationTabBindings()
		{
			var lookupStreet = new FogControlLookupSource("Streets");
			// Street is stored as a field value looked up in "Streets". That is the element the
			// second parameter-set combobox edits.
			AddControlStrategy(new FogDataControlStrategy("Street", FogObjectPropertyType.Field, cmbStreet) {Lookup = lookupStreet});
            AddControlStrategy(new FogDataControlStrategy("House Number", FogObjectPropertyType.String, txtHouseNumber));

            AddControlStrategy(new FogDataControlStrategy("InletID", FogObjectPropertyType.String, txtInletId));
            AddControlStrategy(new FogDataControlStrategy("IndependentAssignment", FogObjectPropertyType.Boolean, chkIndependentAssignment));
            AddControlStrategy(new FogDataControlStrategy("LockedAssignment", FogObjectPropertyType.Boolean, chbLocked));
            // The find and select strategies below both act on InletID against "ConnectionPoint"
            // objects. Both also depend on UpdateManualAssignmentControls, which enables or
            // disables their controls.
            AddControlStrategy(new FogFindControlStrategy("InletID", "ConnectionPoint", btnFindInletId));
            AddControlStrategy(new FogSelectControlStrategy("InletID", "ConnectionPoint", chbSelectInletId));
		}

        private void AddSourceTabBindings()
		{
			var flowPattern = new FogControlLookupSource ("FlowPatterns");

			AddControlStrategy(new FogDataControlStrategy("SewageType", FogObjectPropertyType.Domain, cmbSewageType));
			AddControlStrategy(new FogDataControlStrategy("Source", FogObjectPropertyType.Domain, cmbSource));
			AddControlStrategy(new FogDataControlStrategy("TimePatternId", FogObjectPropertyType.Field, cmbFlowPattern) {Lookup = flowPattern});
			AddControlStrategy(new FogDataControlStrategy("MeasurementDataId", FogObjectPropertyType.Field, cmbMeasurementData) {Lookup = new FogControlLookupSource("MeasurementData")});
			AddControlStrategy(new FogDataControlStrategy("InfiltrationWater", FogObjectPropertyType.Double, nmInfiltrationWater));
			AddControlStrategy(new FogDataControlStrategy("Inflow", FogObjectPropertyType.Double, nmInflowInterim));
			AddControlStrategy(new FogDataControlStrategy("Factor", FogObjectPropertyType.Double, nmFactor));
			AddControlStrategy(new FogDataControlStrategy("InflowModel", FogObjectPropertyType.Double, nmInflowModel));
			AddControlStrategy(new FogDataControlStrategy("InflowDirect", FogObjectPropertyType.Double, nmInflowDirect));
			AddControlStrategy(new FogDataControlStrategy("FreshwaterConsumption", FogObjectPropertyType.Double, nmFreshWaterConsumption));
			AddControlStrategy(new FogDataControlStrategy("AccountingPeriod", FogObjectPropertyType.Integer, nmFreshWaterAccountingPeriod));
			AddControlStrategy(new FogDataControlStrategy("Deduction", FogObjectPropertyType.Double, nmFreshWaterDeduction));
			AddControlStrategy(new FogDataControlStrategy("Persons", FogObjectPropertyType.Double, nmInhabitants));
			AddControlStrategy(new FogDataControlStrategy("WaterConsumption", FogObjectPropertyType.Double, nmInhabitantWaterConsumption));
			AddControlStrategy(new FogDataControlStrategy("AverageHourlyUse", FogObjectPropertyType.Double, nmInhabitantsAverageHourlyUsage));
		}

		/// <summary>
		/// The assignment controls are recomputed before the base AfterInit runs, using the values
		/// Init loaded.
		/// </summary>
		public override void AfterInit()
		{
			UpdateManualAssignmentControls();
            base.AfterInit();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The combobox strategies are initialized on load rather than in the constructor,
			// after the control has been created.
			foreach (FogParameterSetComboboxStrategy m_parameterSetComboboxStrategy in m_parameterSetComboboxStrategies)
			{
				m_parameterSetComboboxStrategy.Initialize();
			}

            // The pollutant grid is filled only when a single item is edited. The order matters:
            // structure, lookup initializer and dataset are set first, then Initialize, then the
            // point source ID, and only then UpdateValues.
            if (IsSingleItemEditing)
            {
                var structure = ObjectGroupFactory.Project.Structure;
                m_gridStrategy.Structure = structure;

                m_gridStrategy.LookupInitializer = new FogTableColumnLookupStructureInitializer {
                    Structure = structure
                };
                m_gridStrategy.PointSourcePollutantDataset = PointSourcePollutantsDataset;
                m_gridStrategy.Initialize();
                m_gridStrategy.PointSourceId = m_object.GetValue<string>("Name");
                m_gridStrategy.UpdateValues();
            }
        }

		/// <summary>
		/// Each entry ties a combobox to its parameter element. The measurement data entry has no
		/// editor button, because btnEditMeasurementData_Click handles that button.
		/// </summary>
		private void InitializeParameterComboboxStrategies()
		{
			m_parameterSetComboboxStrategies = new List<FogParameterSetComboboxStrategy>
			{
				new FogParameterSetComboboxStrategy
				{
					EditorButton = btnEditFlowPatterns,
					ContentCombobox = cmbFlowPattern,
					OwnerWindow = this,
					Structure = Structure,
					ParameterElementName = "FlowPatterns"
				},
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
					EditorButton = null,
					ContentCombobox = cmbMeasurementData,
					OwnerWindow = this,
					Structure = Structure,
					ParameterElementName = "MeasurementData"
				}
			};
		}

		private void SetFilterForMeasurementData()
		{
			// Finds the index of the "Type" field so that only measurement data rows of type
			// RunoffVolume appear in cmbMeasurementData.
			int fieldIndex = Structure["MeasurementData"].Fields.FindESRIIndex("Type");

			cmbMeasurementData.AddSimpleFilter(fieldIndex, (short)ParameterMeasurementDataType.RunoffVolume);
		}

		private void DisposeParameterComboboxStrategies()
		{
			if (m_parameterSetComboboxStrategies == null)
			{
				return;
			}

			foreach (FogParameterSetComboboxStrategy comboboxStrategy in m_parameterSetComboboxStrategies)
			{
				comboboxStrategy.Dispose();
			}
		}

		/// <summary>
		/// For "Name", a non-empty value enables the lock box. A null or empty value disables it
		/// and clears its check. The grid strategy gets the new ID as well, and then the base class
		/// applies the value as usual.
		/// </summary>
		public override void ApplyValueToControl(string name, object value)
		{
            if (name == "Name")
			{
                if (!string.IsNullOrEmpty((string)value))
				{
                    chbLocked.Enabled = true;
				}
				else
				{
                    chbLocked.Enabled = chbLocked.Checked = false;
				}

                m_gridStrategy.PointSourceId = (string) value;
            }

			base.ApplyValueToControl(name, value);
		}

		private void chkIndependentAssignment_CheckedChanged(object sender, EventArgs e)
		{
			UpdateManualAssignmentControls();
		}

        /// <summary>
        /// Decides whether the inlet controls may be used. In group editing they are always
        /// enabled. For a single item they are enabled unless the object overlaps a catchment and
        /// independent assignment is unchecked. For example, overlap true with the box unchecked
        /// gives false, which disables the inlet box, select box and delete button and unchecks the
        /// select box. btnFindInletId is changed only for a single item.
        /// </summary>
        private void UpdateManualAssignmentControls()
        {
            bool enabled;

            if (IsGroupEditing) // select by location item (quick settings group window)
            {
                // enable manual control only for group (create IntersectPointIDs)
                enabled = true;
            }
            else // single item (selected by other way)
            {
                // Casts the edited object to He7SiteRunoffSourceObject to read its catchment
                // overlap.
                enabled = !((He7SiteRunoffSourceObject)m_object).IsOverlappedWithCatchment ||
                          chkIndependentAssignment.Checked;

                btnFindInletId.Enabled = enabled;
            }

            txtInletId.Enabled = chbSelectInletId.Enabled = btnDeleteConnection.Enabled = enabled;

            if (!enabled)
            {
                chbSelectInletId.Checked = false;
            }
        }

        /// <summary>
        /// Each source type enables its own inputs. Direct enables pnlSourceDirect and
        /// nmInflowInterim. MeasurementData enables the measurement combobox and its button, and
        /// disables the flow pattern, its edit button and the infiltration water field. The flow
        /// pattern and infiltration water stay enabled for every other type.
        /// </summary>
        private void UpdateControlsBySourceType()
		{
			pnlSourceFreshWater.Enabled = SourceType == He7PointSourceSourceType.FreshWaterConsumption;
			pnlSourceInhabitants.Enabled = SourceType == He7PointSourceSourceType.Persons;
			pnlSourceDirect.Enabled = SourceType == He7PointSourceSourceType.Direct;
			nmInflowInterim.Enabled = SourceType == He7PointSourceSourceType.Direct;
			cmbMeasurementData.Enabled = btnEditMeasurementData.Enabled = SourceType == He7PointSourceSourceType.MeasurementData;
			cmbFlowPattern.Enabled = btnEditFlowPatterns.Enabled =
				nmInfiltrationWater.Enabled = SourceType != He7PointSourceSourceType.MeasurementData;
		}

		private void cmbSource_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControlsBySourceType();
		}

		private void cmbSewageType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The handler can fire before an object is set, so it returns when there is none.
			if (m_object == null)
				return;

			var value = (He7PointSourceSewageType)cmbSewageType.SelectedDomainValue;
			// Writes the new sewage type to the object at once, without validation, and then
			// re-evaluates the inlet controls.
			m_object.SetValueNoValidation("SewageType", value);

			UpdateManualAssignmentControls();
		}

		private void btnDeleteConnection_Click(object sender, EventArgs e)
		{
			// Clears the inlet assignment by setting InletID to null through the control's
			// external setter.
			SetValueExternally("InletID", null);
		}

		private void btnEditMeasurementData_Click(object sender, EventArgs e)
		{
			try
			{
				// Opening the dialog requires the current project to be in edit mode and a
				// measurement data ID to be selected. Either failure raises
				// FogValidationException, which is shown as a warning. Any other exception is
				// shown as an unknown error.
				if (!Structure.Extension.Editor.IsEditingCurrentProject)
				{
					throw new FogValidationException(Resources.FUNCTION_ONLY_AVAILABLE_IN_EDIT_MODE);
				}

				string measurementDataId = (string)m_object.GetValue("MeasurementDataId");

				var parameterSetEditorWorkflow = new He7MeasurementDataDialogWorkflow(Structure);
				if (!string.IsNullOrEmpty(measurementDataId))
				{
					parameterSetEditorWorkflow.RunForMeasurementData(measurementDataId);
				}
				else
				{
					throw new FogValidationException(Resources.NO_MEASUREMENT_DATA_SELECTED);
				}
			}
			catch (FogValidationException ex)
			{
				CommonUtils.ShowWarningMessage(this, ex.Message);
			}
			catch (Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}
	}
}
