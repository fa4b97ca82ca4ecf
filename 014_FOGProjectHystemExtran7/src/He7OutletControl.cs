/*
 * Edits one outlet object, or a group of them, through bound controls. The constructor maps four
 * object properties to controls through data-control strategies, wires the delete button, prepares
 * a parameter-set strategy and a filter for the measurement-data list, and then calls Init with
 * the object. Whenever the Type value is applied, only the controls that fit that outlet type are
 * enabled. The parameter-set strategies are built in the constructor, initialized in OnLoad and
 * disposed along with the control. The two click handlers open either the object's time series or
 * the measurement-data workflow, and report failures as messages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.HystemExtran7.Assistants;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    internal sealed partial class He7OutletControl : FogObjectControl
    {
        /// <summary>
        /// Filled by InitializeParameterComboboxStrategies; it stays null when only the
        /// parameterless constructor runs, which is why the dispose helper checks for null.
        /// </summary>
        private List<FogParameterSetComboboxStrategy> m_parameterSetComboboxStrategies;
        
        /// <summary>
        /// Builds only the designer layout, with no bindings.
        /// </summary>
        public He7OutletControl()
        {
            InitializeComponent();
        }

        public He7OutletControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            // The binding to the element group is set up before any control strategy is added.
            this.InitializeControlBindingToElement(objectGroupFactory, groupName);

            AddControlStrategy(new FogDataControlStrategy("OneWay", FogObjectPropertyType.Boolean, chbNoReturnFlow));
            AddControlStrategy(new FogDataControlStrategy("Type", FogObjectPropertyType.Domain, cmbOutletType));
            AddControlStrategy(new FogDataControlStrategy("WaterLevel", FogObjectPropertyType.Double,
                nmConstantWaterLevel));

            // The combobox stores the MeasurementDataId string and takes its choices from the
            // MeasurementData lookup.
            AddControlStrategy(new FogDataControlStrategy("MeasurementDataId", FogObjectPropertyType.String,
                cmbMeasurementData)
            {
                Lookup = new FogControlLookupSource("MeasurementData")
            });

            m_controlStrategyCollection.DeleteControl.Control = btnDelete;

            // With no object there is nothing to delete, so the button is both disabled and
            // hidden.
            if (fogObject == null)
            {
                btnDelete.Enabled = false;
                btnDelete.Visible = false;
            }

            InitializeParameterComboboxStrategies();
            SetFilterForMeasurementData();

            // Init runs after every strategy, lookup and filter is in place.
            Init(fogObject);

            // The cast requires that a singly edited object implements
            // IHe7SimpleTimeSerieAssociated.
            if (IsSingleItemEditing && ((IHe7SimpleTimeSerieAssociated) m_object).TimeSerieBinding.IsOriginalBindingErroneous)
            {
                CommonUtils.ShowWarningMessage(this, Resources.OBJECT_IS_ASSOCITED_WITH_ERRONEOUS_CURVE);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            foreach (var parameterSetComboboxStrategy in this.m_parameterSetComboboxStrategies)
            {
                parameterSetComboboxStrategy.Initialize();
            }
        }

        public override void ApplyValueToControl(string propertyName, object value)
        {
            if (propertyName == "Type")
            {
                // A value that cannot be converted becomes OutletType.None, which disables all
                // four type-dependent controls. For example, TideCurve enables only
                // btnShowTimeSeries.
                OutletType type = FogValuesConverter.ToEnum(value, OutletType.None);

                nmConstantWaterLevel.Enabled = type == OutletType.ConstantWaterLevel;
                btnShowTimeSeries.Enabled = type == OutletType.TideCurve || type == OutletType.TimeSeries;
                cmbMeasurementData.Enabled = btnEditMeasurementData.Enabled = type == OutletType.MeasurementData;
            }

            // The base call still applies the value after the enabling step.
            base.ApplyValueToControl(propertyName, value);
        }

        private void btnShowTimeSeries_Click(object sender, EventArgs e)
        {
            // Group editing has no single object whose series could be shown.
            if (IsGroupEditing)
            {
                return;
            }

            ((IHe7SimpleTimeSerieAssociated)m_object).TimeSerieBinding.ShowForObject(
                this, null);
        }

        private void InitializeParameterComboboxStrategies()
        {
            m_parameterSetComboboxStrategies = new List<FogParameterSetComboboxStrategy>
            {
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
            // Looks up the ESRI index of the Type field in the MeasurementData table, so the list
            // keeps only rows whose Type equals 0.
            int typeIndex = Structure["MeasurementData"].Fields.FindESRIIndex("Type");
            cmbMeasurementData.AddSimpleFilter(typeIndex, (short)0);
        }

        private void DisposeParameterComboboxStrategies()
        {
            if(m_parameterSetComboboxStrategies == null) return;

            foreach (var parameterSetComboboxStrategy in this.m_parameterSetComboboxStrategies)
            {
                parameterSetComboboxStrategy.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The designer components are disposed before the strategies, and the base class
                // is disposed last.
                components.Dispose();
                this.DisposeParameterComboboxStrategies();
            }

            base.Dispose(disposing);
        }

        private void btnEditMeasurementData_Click(object sender, EventArgs e)
        {
            try
            {
                // Each FogValidationException thrown here ends up in the warning branch below, and
                // not in the unknown-error branch.
                if (!Structure.Extension.Editor.IsEditingCurrentProject)
                {
                    throw new FogValidationException(Resources.FUNCTION_ONLY_AVAILABLE_IN_EDIT_MODE);
                }

                // The key is read from the bound object, not from the combobox, so an empty id
                // shows the no-selection warning.
                string key = (string) m_object.GetValue("MeasurementDataId");
                var workflow = new He7MeasurementDataDialogWorkflow(Structure);
                if (!String.IsNullOrEmpty(key))
                {
                    workflow.RunForMeasurementData(key);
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
