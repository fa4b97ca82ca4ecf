/*
 * Edits the runoff parameter items of one parameter set: a list box with add, delete, rename and
 * copy buttons selects the current item, the field controls are bound to its properties, and a
 * grid shows its pollutant values. The constructor builds all bindings up front with no data, and
 * OnLoad later supplies the dataset, domains and lookups and initializes the mediators, so
 * ParameterSet and Structure must be set before the control loads. The nested mediator reacts to
 * item changes by recomputing the permanent loss, enabling or disabling the soil type and
 * interception controls, and refreshing the pollutant grid. OnActivated refreshes the soil type
 * choices and the grid each time the control is shown again.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.DataGrid;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;
using FogHeInterfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal partial class He7RunoffParametersControl : FogParameterControl, IFogParameterControlHelpCode, IFogStructureAware
    {
        #region Private fields

        /// <summary>
        /// Owns the current item; also holds the list mediator and the item-control mediator
        /// created in the constructor.
        /// </summary>
        private readonly He7RunoffParametersControlMediator m_mediator;
        /// <summary>
        /// Fills the pollutant grid from the current item; it is pointed at a new item by
        /// UpdatePollutants.
        /// </summary>
        private readonly RunoffParameterPollutantGridStrategy m_gridStrategy;

        #endregion

        #region Constructors

        public He7RunoffParametersControl()
        {
            InitializeComponent();

            // The designer allows -1000000 to 1000000; raising the lower bound to 0 keeps the
            // design rain yield factor non-negative.
            numDesignRainYield.Min = 0;

            // Initializing the grid strategy
            m_gridStrategy = new RunoffParameterPollutantGridStrategy {DataGrid = dgvPollutants};
            // Each binding pairs a grid column with a property of the pollutant list item and a
            // column type; only the name uses a string column, all others hold doubles.
            m_gridStrategy.BindToColumn(colPollutantName, listItem => listItem.PollutantName,
                                      new FogSpecialObjectTableStringColumn());
            m_gridStrategy.BindToColumn(colRainwaterConcentration, listItem => listItem.ConcentrationRain,
                                      new FogSpecialObjectTableDoubleColumn());
            m_gridStrategy.BindToColumn(colRainwaterConcentrationCat1, listItem => listItem.ConcentrationRainCat1,
                                      new FogSpecialObjectTableDoubleColumn());
            m_gridStrategy.BindToColumn(colRainwaterConcentrationCat2, listItem => listItem.ConcentrationRainCat2,
                                      new FogSpecialObjectTableDoubleColumn());
            m_gridStrategy.BindToColumn(colRainwaterConcentrationCat3, listItem => listItem.ConcentrationRainCat3,
                                      new FogSpecialObjectTableDoubleColumn());
            m_gridStrategy.BindToColumn(colAcculumationRate, listItem => listItem.AccumulationRate,
                                      new FogSpecialObjectTableDoubleColumn());
            m_gridStrategy.BindToColumn(colErosionRate, listItem => listItem.ErosionRate,
                                      new FogSpecialObjectTableDoubleColumn());
            m_gridStrategy.BindToColumn(colMaxPollutantLoadPotential, listItem => listItem.PollutionPotentialMax,
                                      new FogSpecialObjectTableDoubleColumn());
            m_gridStrategy.BindToColumn(colStartPollutantLoadPotential, listItem => listItem.PollutionPotentialStart,
                                      new FogSpecialObjectTableDoubleColumn());
            m_gridStrategy.BindToColumn(colPollutantErosion, listItem => listItem.PollutantErosion,
                                      new FogSpecialObjectTableDoubleColumn());

            // Creating the mediators
            m_mediator = new He7RunoffParametersControlMediator(this);
            
            // The list mediator drives the item list buttons; new names are requested through a
            // dialog whose text comes from the resources.
            var listMediator = new DatasetItemListMediator<IHe7RunoffParameters> 
            {
                AddButton = btnAdd,
                DeleteButton = btnDelete,
                RenameButton = btnRename,
                CopyButton = btnCopy,
                ItemsList = lbItems,
                NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7RunoffParameters>
                {
                    NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
                }
            };
            m_mediator.ListMediator = listMediator;

            // The load and save lambdas are registered here while no item exists yet; the mediator
            // applies them whenever the current item changes or is saved.
            var fogDataItemControlMediator = new FogDataItemControlMediator<IHe7RunoffParameters>();
            m_mediator.ItemControlsMediator = fogDataItemControlMediator;
            BindControlsToProperties(fogDataItemControlMediator);

            // The erosion column stays bound to PollutantErosion but is hidden from the user.
            colPollutantErosion.Visible = false;
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Valid only after ParameterSet has been assigned and only if it implements
        /// IHe7RunoffParameterSet; otherwise the cast throws.
        /// </summary>
        private IFogUniqueIdRowProviderDataset<IHe7RunoffParameters> Dataset
        {
            get { return ((IHe7RunoffParameterSet) ParameterSet).Dataset; }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs at load and again on every activation, so the soil type choices are refilled from
        /// the "SoilTypes" parameter set each time.
        /// </summary>
        private void InitializeParameterSetIdComboBoxes()
        {
            InitializeParameterSetIdsDropDown(cmbSoilType, "SoilTypes");
        }

        private void BindControlsToProperties(FogDataItemControlMediator<IHe7RunoffParameters> itemControlsMediator)
        {
            // The name box is read-only in the designer setup; when saved, the trimmed text
            // becomes the item id through IRenamable.AssignId.
            itemControlsMediator.BindTextBoxToProperty(
                txtRunoffParametersName,
                (textbox, item) => { textbox.Text = item.Name; },
                (textbox, item) => ((IRenamable) item).AssignId(textbox.Text.Trim()));

            itemControlsMediator.BindTextBoxToProperty(
                txtComment,
                (textbox, item) => { textbox.Text = item.Comment; },
                (textbox, item) => { item.Comment = textbox.Text.Trim(); });

            // The area type enum is shown as a short domain value and converted back to a nullable
            // He7AreaType on save.
            itemControlsMediator.BindDomainComboboxToProperty(
                domAreaType, (domainControl, item) => domainControl.SelectedDomainValue = (short?) item.AreaType,
                (domainControl, item) => item.AreaType = FogValuesConverter.ToNullableEnum<He7AreaType>(domainControl.SelectedDomainValue));

            itemControlsMediator.BindNumericControlToProperty(numWettingLosses,
                                                              (numericControl, item) =>
                                                              { numericControl.Value = item.WettingLosses; },
                                                              (numericControl, item) =>
                                                              item.WettingLosses = (double?) numericControl.Value);

            itemControlsMediator.BindNumericControlToProperty(numDepressionLosses,
                                                              (numericControl, item) =>
                                                              { numericControl.Value = item.DepressionLosses; },
                                                              (numericControl, item) =>
                                                              item.DepressionLosses = (double?) numericControl.Value);

            // Runoff coefficients are stored as fractions but shown as percent: a stored 0.85
            // shows as 85, and entering 90 stores 0.9; a null value stays null through both
            // directions.
            itemControlsMediator.BindNumericControlToProperty(numRunoffCoefficientStart,
                                                              (numericControl, item) =>
                                                              {
                                                                  numericControl.Value = item.RunoffCoefficientStart * 100;
                                                              },
                                                              (numericControl, item) =>
                                                              item.RunoffCoefficientStart = (double?) numericControl.Value / 100);

            itemControlsMediator.BindNumericControlToProperty(numRunoffCoefficientEnd,
                                                              (numericControl, item) =>
                                                              { numericControl.Value = item.RunoffCoefficientEnd * 100; },
                                                              (numericControl, item) =>
                                                              item.RunoffCoefficientEnd = (double?) numericControl.Value / 100);

            itemControlsMediator.BindNumericControlToProperty(numWettingStorageStart,
                                                              (numericControl, item) =>
                                                              { numericControl.Value = item.WettingStorageStart; },
                                                              (numericControl, item) =>
                                                              item.WettingStorageStart = (double?) numericControl.Value);

            // Depression storage start is scaled by 100 like the runoff coefficients, while
            // wetting storage start above is stored exactly as shown.
            itemControlsMediator.BindNumericControlToProperty(numDepressionStorageStart,
                                                              (numericControl, item) =>
                                                              { numericControl.Value = item.DepressionStorageStart*100; },
                                                              (numericControl, item) =>
                                                              item.DepressionStorageStart = (double?) numericControl.Value/100);
            // The soil type is stored as a string; if the selected value is not a string, such as
            // the null entry the combo box allows, the item receives null.
            itemControlsMediator.BindKeyValueComboboxToProperty(
                cmbSoilType,
                (control, item) => control.SelectItemByValue(item.SoilType),
                (control, item) => item.SoilType = control.GetSelectedValue() as string);

            // A null InterceptionUsage shows as unchecked, and saving always writes true or false,
            // so null becomes false once saved.
            itemControlsMediator.BindCheckBoxToProperty(
                chbInterceptionUsage,
                (checkbox, item) => { checkbox.Checked = item.InterceptionUsage.GetValueOrDefault(); },
                (checkbox, item) => { item.InterceptionUsage = checkbox.Checked; });

            // Unlike interception, a null StorageCoefficientConstant1 shows as checked.
            itemControlsMediator.BindCheckBoxToProperty(
                chbConstantStorageCoefficient,
                (checkBox, item) => { checkBox.Checked = item.StorageCoefficientConstant1.GetValueOrDefault(true); },
                (numericControl, item) => { item.StorageCoefficientConstant1 = numericControl.Checked; });
            itemControlsMediator.BindNumericControlToProperty(
                nmCharactericticRainfallIntensity,
                (numericControl, item) => { numericControl.Value = item.CharacteristicRainIntensity1; },
                (numericControl, item) => { item.CharacteristicRainIntensity1 = (double?) numericControl.Value; });
            itemControlsMediator.BindNumericControlToProperty(
                nmStorageCoefficientMin,
                (numericControl, item) => { numericControl.Value = item.FactorStorageCoefficientMin1; },
                (numericControl, item) => { item.FactorStorageCoefficientMin1 = (double?) numericControl.Value; });
 
            // Saved as entered; the control's minimum of 0 set in the constructor bounds it.
            itemControlsMediator.BindNumericControlToProperty(
                numDesignRainYield,
                (numericControl, item) => { numericControl.Value = item.DesignRainYieldFactor; },
                (numericControl, item) => { item.DesignRainYieldFactor = (double?) numericControl.Value; });
        }

        /// <summary>
        /// The mediator copies DefaultItemId before selecting, so it uses the id current at this
        /// call.
        /// </summary>
        protected override void SelectDefaultItem()
        {
            m_mediator.DefaultItemId = DefaultItemId;
            m_mediator.SelectDefaultItem();
        }

        #endregion

        #region Overrides of FogParameterControl

        /// <summary>
        /// Order matters: base.OnLoad runs first, the grid strategy needs ParameterSet and its
        /// lookup initializer before Initialize, and the mediator needs Dataset and MaxIdLength
        /// before Initialize. Any exception is shown as an error message and the rest of the setup
        /// is skipped.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // The area type choices come from the ESRI domain of the dataset's "Type" field,
                // replacing reliance on the designer's fixed item list.
                domAreaType.Domain = Dataset.Element.Fields["Type"].ESRIDomain;

                InitializeParameterSetIdComboBoxes();
                m_gridStrategy.ParameterSet = ParameterSet;
                m_gridStrategy.LookupInitializer = new FogTableColumnLookupParameterSetsInitializer
                {
                    ParameterSets = ParameterSet.Parent,
                };
                m_gridStrategy.Initialize();

                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                m_mediator.Initialize();

                // Expert fields are shown only when the project input settings enable Hystem
                // expert mode; this reads Structure, which must already be assigned.
                gbExpert.Visible = ((IHe7InputSettings) Structure.Project.SettingsManager.InputSettings).HystemExpertMode;
                UpdateExpertModeControlsEnabledState();
            }
            catch (Exception exception)
            {
                CommonUtils.ShowUnknownErrorMessage(this, exception);
            }
        }

        /// <summary>
        /// Called only when the current item changes, not when one of its properties changes.
        /// </summary>
        private void UpdatePollutants()
        {
            m_gridStrategy.CurrentItem = m_mediator.CurrentItem;
            m_gridStrategy.UpdateValues();
        }

        #endregion

        /// <summary>
        /// The permanent loss is 100 minus the end runoff coefficient shown in percent, e.g. an end
        /// value of 85 gives 15. It reads the control rather than the item, so it must run after
        /// the controls are loaded; with no current item it clears the field.
        /// </summary>
        private void CalculateConstantLoss()
        {
            numPermanentLoss.Value = m_mediator.CurrentItem == null
                                            ? (double?)null
                                            : 100 - numRunoffCoefficientEnd.DoubleValue;
        }

        /// <summary>
        /// Soil type and interception apply only to unsealed areas; for any other area type both
        /// controls are disabled.
        /// </summary>
        private void ValidateSoilTypeAndInterceptionControl()
        {
            if (m_mediator.CurrentItem == null)
            {
                return;
            }

            cmbSoilType.Enabled = m_mediator.CurrentItem.AreaType == He7AreaType.Unsealed;
            chbInterceptionUsage.Enabled = m_mediator.CurrentItem.AreaType == He7AreaType.Unsealed;
            if (!chbInterceptionUsage.Enabled)
            {
                // Writes to the item directly, so an interception flag left over from an unsealed
                // setting is cleared when the area type changes.
                m_mediator.CurrentItem.InterceptionUsage = false;
            }
        }

        /// <summary>
        /// Re-reads the soil type ids and lets the grid strategy refresh when the control is shown
        /// again.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            InitializeParameterSetIdComboBoxes();
            m_gridStrategy.OnReActivated();
        }

        public FogHelpCodes HelpCode
        {
            get { return FogHelpCodes.ParameterAbflussparameter; }
        }

        /// <summary>
        /// The enabled state is taken from the item's StorageCoefficientConstant1, not from the
        /// checkbox itself.
        /// </summary>
        private void chbConstantStorageCoefficient_CheckedChanged(object sender, EventArgs e)
        {
            UpdateExpertModeControlsEnabledState();
        }

        /// <summary>
        /// The maximum, minimum and rainfall intensity fields are enabled only when
        /// StorageCoefficientConstant1 is false; true disables them, and null also disables them
        /// because the negated null stays null and GetValueOrDefault gives false.
        /// </summary>
        private void UpdateExpertModeControlsEnabledState()
        {
            if (m_mediator.CurrentItem == null) { return; }
            bool enabled;
            nmStorageCoefficientMax.Enabled = nmStorageCoefficientMin.Enabled = enabled =
                                                                                (!m_mediator.CurrentItem
                                                                                     .StorageCoefficientConstant1)
                                                                                .GetValueOrDefault();
            nmCharactericticRainfallIntensity.Enabled = enabled;
        }

        #region Implementation of IFogStructureAware

        /// <summary>
        /// Set by the host; OnLoad reads the project settings through it.
        /// </summary>
        public IFogStructure Structure { get; set; }

        #endregion

        #region Nested type

        /// <summary>
        /// Extends the list-to-control mediator so that the parent's derived fields and control
        /// states follow every item switch or edit.
        /// </summary>
        private class He7RunoffParametersControlMediator : FogParametersListToControlMediator<IHe7RunoffParameters>
        {
            private readonly He7RunoffParametersControl m_parent;

            public He7RunoffParametersControlMediator(He7RunoffParametersControl parent)
            {
                m_parent = parent;
            }

            /// <summary>
            /// The base call loads the new item into the controls first, which
            /// CalculateConstantLoss relies on; then the pollutant grid is repointed at the new
            /// item.
            /// </summary>
            protected override void OnItemChanged(object sender, EventArgs e)
            {
                base.OnItemChanged(sender, e);
                m_parent.CalculateConstantLoss();
                m_parent.ValidateSoilTypeAndInterceptionControl();
                m_parent.UpdatePollutants();
            }

            /// <summary>
            /// Property edits only refresh the derived loss and soil type state; the pollutant grid
            /// keeps its current item.
            /// </summary>
            protected override void OnItemPropertyChanged(object sender, EventArgs e)
            {
                base.OnItemPropertyChanged(sender, e);
                m_parent.CalculateConstantLoss();
                m_parent.ValidateSoilTypeAndInterceptionControl();
            }
        }

        #endregion
    }

}
