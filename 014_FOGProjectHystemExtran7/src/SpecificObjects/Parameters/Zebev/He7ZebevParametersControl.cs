/*
 * Edits a list of IHe7Zebev parameter items and starts a Zebev simulation for the selected one.
 * The list box and its add, delete, rename and copy buttons are driven by a list mediator, while
 * every detail control is registered with an item-controls mediator as a pair of delegates: one
 * copies an item property into the control, the other writes the control back into the item. The
 * constructor registers these bindings, OnLoad hands the dataset to the mediator and initializes
 * it, and OnActivated refreshes the dataset drop-downs and the group filter. The nested mediator
 * calls ValidateControl after item changes, so the detail area is usable only while an item is
 * selected.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Project.GUI;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.Simulation;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Zebev
{
    internal partial class He7ZebevParametersControl : FogParameterControl, IFogParameterControlHelpCode, IFogStructureAware
    {
        /// <summary>
        /// Owns both the list mediator and the item-controls mediator; every binding and selection
        /// change goes through it.
        /// </summary>
        private readonly He7ZebevControlMediator m_mediator;

        public He7ZebevParametersControl()
        {
            // Must come first, because the bindings below reference the designer-created controls.
            InitializeComponent();

            // Each panel's Enabled tracks its radio button's Checked through data binding, so the
            // inputs of the unselected choice stay greyed out without an event handler.
            pnlRainIntensity.DataBindings.Add("Enabled", rbRainIntensity, "Checked");
            pnlKostraDataset.DataBindings.Add("Enabled", rbKostraDataset, "Checked");
            pnlManualRainDuration.DataBindings.Add("Enabled", rbManualRainDuration, "Checked");
            gbNewDesign.DataBindings.Add("Enabled", rbNewDesign, "Checked");

            // Created before the Describe calls, and OnControlUpdatedFromCode relies on it being
            // non-null.
            m_mediator = new He7ZebevControlMediator(this);
            m_mediator.ListMediator = new DatasetItemListMediator<IHe7Zebev>
            {
                AddButton = btnAdd,
                DeleteButton = btnDelete,
                RenameButton = btnRename,
                CopyButton = btnCopy,
                ItemsList = lbItems,
                NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7Zebev>
                {
                    NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
                }
            };

            // Each Bind call below adds one setter/getter pair to this mediator, which applies
            // them to whichever item is current.
            FogDataItemControlMediator<IHe7Zebev> itemControlsMediator = new FogDataItemControlMediator<IHe7Zebev>();
            m_mediator.ItemControlsMediator = itemControlsMediator;

            DescribePageTop(itemControlsMediator);
            DescribeSimulationTab(itemControlsMediator);
            DescribeDesignTab(itemControlsMediator);
            DescribeResultsTab(itemControlsMediator);

            // Same extension that txtResultsFile_Leave enforces and OnItemAdded uses in the
            // generated name.
            txtResultsFile.DefaultExtension = ".idbr";
        }

        private void DescribePageTop(FogDataItemControlMediator<IHe7Zebev> itemControlsMediator)
        {
            // txtId is read-only in the designer, so its text normally changes only through the
            // setter; the getter still writes it back to Name.
            itemControlsMediator.BindTextBoxToProperty(txtId, (textbox, item) => textbox.Text = item.Name,
                (textbox, item) => item.Name = textbox.Text);

            itemControlsMediator.BindTextBoxToProperty(txtUserName, (textbox, item) => textbox.Text = item.UserName,
                (textbox, item) => item.UserName = textbox.Text);

            itemControlsMediator.BindTextBoxToProperty(txtComments1, (textbox, item) => textbox.Text = item.Comments1,
                (textbox, item) => item.Comments1 = textbox.Text);

            itemControlsMediator.BindTextBoxToProperty(txtComments2, (textbox, item) => textbox.Text = item.Comments2,
                (textbox, item) => item.Comments2 = textbox.Text);
        }

        private void DescribeSimulationTab(FogDataItemControlMediator<IHe7Zebev> itemControlsMediator)
        {
            // Buttons and values pair by index: rbCombinedSystem gives Combined, rbSanitarySystem
            // gives Sanitary, rbStormSystem gives Storm.
            FogRadioButtonGroupBinding<IHe7Zebev, HeSewerType> systemBinding = new FogRadioButtonGroupBinding
                <IHe7Zebev, HeSewerType>(new[]
                {
                    rbCombinedSystem,
                    rbSanitarySystem,
                    rbStormSystem
                }, new[]
                {
                    HeSewerType.Combined,
                    HeSewerType.Sanitary,
                    HeSewerType.Storm
                })
            {
                // ControlGetter writes the value of the checked button into the item, and
                // ItemExtractor reads the item value to decide which button to check.
                ControlGetter = (systemType, item) => item.System = systemType,
                ItemExtractor = item => item.System,
                DefaultValue = HeSewerType.Combined
            };
            itemControlsMediator.Bind(systemBinding);

            // Index 0 (rbRainIntensity) gives false and index 1 (rbKostraDataset) gives true,
            // matching the panel enablement bindings in the constructor.
            FogRadioButtonGroupBinding<IHe7Zebev, bool> rainIntensityTypeBinding = new FogRadioButtonGroupBinding
                <IHe7Zebev, bool>(new[]
                {
                    rbRainIntensity,
                    rbKostraDataset
                }, new[]
                {
                    false,
                    true
                })
            {
                ControlGetter = (isKostra, item) => item.IsKostra = isKostra,
                ItemExtractor = item => item.IsKostra,
                DefaultValue = false
            };
            itemControlsMediator.Bind(rainIntensityTypeBinding);

            // Manual maps to false and automatic to true; automatic is the default.
            FogRadioButtonGroupBinding<IHe7Zebev, bool> rainDurationTypeBinding = new FogRadioButtonGroupBinding
                <IHe7Zebev, bool>(new[]
                {
                    rbManualRainDuration,
                    rbAutomaticRainDuration
                }, new[]
                {
                    false,
                    true
                })
            {
                ControlGetter = (isAutomatic, item) => item.IsAutomaticRainDuration = isAutomatic,
                ItemExtractor = item => item.IsAutomaticRainDuration,
                DefaultValue = true
            };
            itemControlsMediator.Bind(rainDurationTypeBinding);

            // The numeric controls carry nullable values, so an empty control round-trips as null
            // rather than zero.
            itemControlsMediator.BindNumericControlToProperty(nmRainIntensity, (numericControl, item) =>
                numericControl.Value = item.RainIntensity, (numericControl, item) =>
                    item.RainIntensity = (double?) numericControl.Value);

            // The combo's entries come from InitializeParameterSetIdsComboboxes; the item stores
            // only the selected id string.
            itemControlsMediator.BindKeyValueComboboxToProperty(cmbKostraDataset, (combo, item) =>
                combo.SelectItemByValue(item.KostraDatasetId), (combo, item) =>
                    item.KostraDatasetId = (string)combo.GetSelectedValue());

            itemControlsMediator.BindNumericControlToProperty(nmMinRainDuration, (numericControl, item) =>
                numericControl.Value = item.MinRainDuration, (numericControl, item) =>
                    item.MinRainDuration = (double?) numericControl.Value);

            itemControlsMediator.BindNumericControlToProperty(nmDesignFrequency, (numericControl, item) =>
                numericControl.Value = item.DesignFrequency, (numericControl, item) =>
                    item.DesignFrequency = (double?) numericControl.Value);

            itemControlsMediator.BindNumericControlToProperty(nmMinRunoffCoefficientEnd, (numericControl, item) =>
                numericControl.Value = item.MinRunoffCoefficientEnd, (numericControl, item) =>
                    item.MinRunoffCoefficientEnd = (double?) numericControl.Value);

            itemControlsMediator.BindNumericControlToProperty(nmPercentSealed, (numericControl, item) =>
                numericControl.Value = item.PercentSealed, (numericControl, item) =>
                    item.PercentSealed = (double?) numericControl.Value);

            itemControlsMediator.BindCheckBoxToProperty(chkReduction, (checkBox, item) =>
                checkBox.Checked = item.IsReduction, (checkBox, item) => item.IsReduction = checkBox.Checked);

            itemControlsMediator.BindCheckBoxToProperty(chkEquation18, (checkBox, item) =>
                checkBox.Checked = item.IsEquation18, (checkBox, item) => item.IsEquation18 = checkBox.Checked);

            // Both delegates do nothing while GroupFilterCollection is null, as the designer
            // leaves it. This keeps item.GroupId from being overwritten by the text of an
            // unpopulated combobox.
            itemControlsMediator.Bind(new GroupComboboxBinding<IHe7Zebev>(cmbGroupToSimulate)
            {
                ControlSetter = (combobox, item) =>
                {
                    if (combobox.GroupFilterCollection != null)
                        combobox.Text = item.GroupId;
                },
                ControlGetter = (combobox, item) =>
                {
                    if (combobox.GroupFilterCollection != null)
                        item.GroupId = combobox.Text;
                }
            });
        }

        /// <summary>
        /// All bindings on this tab read and write the item's Design sub-object rather than the
        /// item itself.
        /// </summary>
        private void DescribeDesignTab(FogDataItemControlMediator<IHe7Zebev> itemControlsMediator)
        {
            FogRadioButtonGroupBinding<IHe7Zebev, bool> isNewDesignBinding = new FogRadioButtonGroupBinding
                <IHe7Zebev, bool>(new[]
                {
                    rbRecalculation,
                    rbNewDesign
                }, new[]
                {
                    false,
                    true
                })
            {
                // Recalculation maps to false and new design to true; gbNewDesign is enabled only
                // while rbNewDesign is checked.
                ControlGetter = (isNewDesign, item) => item.Design.IsNewDesign = isNewDesign,
                ItemExtractor = item => item.Design.IsNewDesign,
                DefaultValue = true
            };
            itemControlsMediator.Bind(isNewDesignBinding);

            // Cast to int? because nmMinDiameter is configured with DataType Int in the designer.
            itemControlsMediator.BindNumericControlToProperty(nmMinDiameter, (numericControl, item) =>
                numericControl.Value = item.Design.MinDiameter, (numericControl, item) =>
                    item.Design.MinDiameter = (int?) numericControl.Value);

            itemControlsMediator.BindNumericControlToProperty(nmDegreeOfFilling, (numericControl, item) =>
                numericControl.Value = item.Design.DegreeOfFilling, (numericControl, item) =>
                    item.Design.DegreeOfFilling = (double?) numericControl.Value);

            // The enum is shown through its short domain code. When no domain value is selected,
            // GetValueOrDefault writes the enum's default. The domain itself is assigned in
            // OnLoad.
            itemControlsMediator.BindDomainComboboxToProperty(cmbOrientation, (control, item) =>
                control.SelectedDomainValue = (short)item.Design.Orientation, (control, item) =>
                    item.Design.Orientation = FogValuesConverter.ToNullableEnum<He7ZebevParameterOrientation>(control.SelectedDomainValue).GetValueOrDefault());

            itemControlsMediator.BindCheckBoxToProperty(chkStandardCrossSection, (checkBox, item) =>
                checkBox.Checked = item.Design.IsStandardCrossSection, (checkBox, item) =>
                    item.Design.IsStandardCrossSection = checkBox.Checked);

            itemControlsMediator.BindKeyValueComboboxToProperty(cmbCrossSectionList, (combo, item) =>
                combo.SelectItemByValue(item.Design.CrossSectionListId), (combo, item) =>
                    item.Design.CrossSectionListId = (string)combo.GetSelectedValue());
        }

        private void DescribeResultsTab(FogDataItemControlMediator<IHe7Zebev> itemControlsMediator)
        {
            // Binds Text, while the Leave handler works on FilePath.
            itemControlsMediator.BindTextBoxToProperty(txtResultsFile, (textbox, item) => textbox.Text = item.Results.ResultsFile, (textbox, item) => item.Results.ResultsFile = textbox.Text);

            // A null ScreenOutput shows as unchecked, and the getter always writes true or false
            // back, so null becomes false once written.
            itemControlsMediator.BindCheckBoxToProperty(chkScreenOutput, (checkBox, item) => checkBox.Checked = item.Results.ScreenOutput.GetValueOrDefault(), (checkBox, item) => item.Results.ScreenOutput = checkBox.Checked);
        }

        /// <summary>
        /// Passes the base class's DefaultItemId to the mediator before asking it to select that
        /// item.
        /// </summary>
        protected override void SelectDefaultItem()
        {
            m_mediator.DefaultItemId = DefaultItemId;
            m_mediator.SelectDefaultItem();
        }

        /// <summary>
        /// Direct cast, so a ParameterSet that is not an IHe7ZebevParameterSet throws
        /// InvalidCastException.
        /// </summary>
        private IFogUniqueIdRowProviderDataset<IHe7Zebev> Dataset => ((IHe7ZebevParameterSet)ParameterSet).Dataset;

        /// <summary>
        /// Order matters: the drop-down ids and the Orientation domain are set before
        /// m_mediator.Initialize, so bound combos can already select the stored values. Any failure
        /// is shown as a message instead of propagating out of OnLoad.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                InitializeParameterSetIdsComboboxes();

                cmbOrientation.Domain =
                    Dataset.Element.Fields.FindESRIField("Orientation").Domain;

                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                m_mediator.Initialize();

                ValidateControl();
            }
            catch (Exception exc)
            {
                CommonUtils.ShowUnknownErrorMessage(this, exc);
            }
        }

        /// <summary>
        /// The detail group and the simulation button are enabled only while an item is selected.
        /// Each property is assigned only when it differs, avoiding redundant Enabled changes.
        /// </summary>
        private void ValidateControl()
        {
            bool controlSwitch = m_mediator.CurrentItem != null;
            if (gbParameters.Enabled != controlSwitch)
            {
                gbParameters.Enabled = controlSwitch;
            }
            if (btnSimulation.Enabled != controlSwitch)
            {
                btnSimulation.Enabled = controlSwitch;
            }
        }

        /// <summary>
        /// Switching to automatic clears the manual duration, so the item stores no stale value.
        /// </summary>
        private void rbAutomaticRainDuration_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAutomaticRainDuration.Checked)
                nmMinRainDuration.Value = null;
        }

        /// <summary>
        /// The custom list is usable only when the standard cross section is off, and additionally
        /// only while gbNewDesign is enabled.
        /// </summary>
        private void chkStandardCrossSection_CheckedChanged(object sender, EventArgs e)
        {
            pnlCustomCrossSectionList.Enabled = !chkStandardCrossSection.Checked;
        }

        /// <summary>
        /// Rebuilds the drop-down lists and a fresh group filter strategy on every activation,
        /// using the current Structure. The group text is then restored from the current item, or
        /// set to null when nothing is selected.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            InitializeParameterSetIdsComboboxes();
            m_groupFilterStrategySimulation = new He7GroupFilterStrategy(Structure)
            {
                Combobox = cmbGroupToSimulate
            };
            m_groupFilterStrategySimulation.Initialize();
            cmbGroupToSimulate.Text = m_mediator.CurrentItem?.GroupId;
        }

        private void InitializeParameterSetIdsComboboxes()
        {
            InitializeParameterSetIdsDropDown(cmbKostraDataset, "Kostra");
            InitializeParameterSetIdsDropDown(cmbCrossSectionList, "CrossSectionLists");
        }

        /// <summary>
        /// The button is enabled only when CurrentItem is non-null (see ValidateControl), which the
        /// dereferences below depend on.
        /// </summary>
        private void btnSimulation_Click(object sender, EventArgs e)
        {
            try
            {
                // A row whose status is anything but Unchanged has unsaved edits, so the
                // simulation is refused with a validation message.
                if (m_mediator.CurrentItem.Row.RowStatus != FogRowStatuses.Unchanged)
                    throw new FogValidationException(
                        Resources.SIMULATION_CANT_START_WITH_UNSAVED_PARAMETER_SET);

                IHe7Zebev currentGroup = m_mediator.CurrentItem;
                
                // The filter is resolved from the GroupId string stored on the item, not from the
                // combobox text.
                IHe7GenericGroupFilter groupFilter =
                    He7GroupFilterProvider.GetGroupFilterFromStandarizedGroupName(Structure,
                        m_mediator.CurrentItem.GroupId);
                
                He7SimulationParameters parameters = new He7SimulationParameters
                {
                    MainParameterSetId = currentGroup.Name,
                    SimulationType = He7SimulationType.Zebev,
                    GroupFilter = groupFilter
                };

                ((IHe7ParameterSets)ParameterSet.Parent).StartSimulation(parameters);

            }
            catch (FogValidationException fogEx)
            {
                // Validation and simulation failures show warnings, cancellations and aborts show
                // info messages, export/import failures show errors, and anything else shows the
                // generic error dialog.
                CommonUtils.ShowWarningMessage(this, fogEx.Message);
            }
            catch (FogSimulationException fogEx)
            {
                CommonUtils.ShowWarningMessage(this, fogEx.Message);
            }
            catch (UserCanceledException fogEx)
            {
                CommonUtils.ShowInfoMessage(this, fogEx.Message);
            }
            catch (OperationAbortedException fogEx)
            {
                CommonUtils.ShowInfoMessage(this, fogEx.Message);
            }
            catch (FogExportImportException fogEx)
            {
                CommonUtils.ShowErrorMessage(this, fogEx.Message);
            }
            catch (Exception fogEx)
            {
                CommonUtils.ShowUnknownErrorMessage(this, fogEx);
            }
        }

        public FogHelpCodes HelpCode => FogHelpCodes.ParameterZebev;
        /// <summary>
        /// Must be set before activation or before adding an item or starting a simulation, because
        /// OnActivated, btnSimulation_Click and OnItemAdded dereference it.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Forces the .idbr extension on a non-empty path, for example "out.txt" becomes "out.idbr"
        /// and "out" becomes "out.idbr". The comparison is case-sensitive, so ".IDBR" is rewritten
        /// as well.
        /// </summary>
        private void txtResultsFile_Leave(object sender, EventArgs e)
        {
            string enteredPath = txtResultsFile.FilePath;
            if (!string.IsNullOrEmpty(enteredPath))
            {
                string extension = System.IO.Path.GetExtension(enteredPath);

                if (extension != ".idbr")
                    txtResultsFile.FilePath = System.IO.Path.ChangeExtension(enteredPath, ".idbr");
            }
        }

        /// <summary>
        /// Adds control validation on top of the base list mediator and proposes a results file
        /// name for new items.
        /// </summary>
        private class He7ZebevControlMediator : FogParametersListToControlMediator<IHe7Zebev>
        {
            private readonly He7ZebevParametersControl m_parent;

            public He7ZebevControlMediator(He7ZebevParametersControl parent)
            {
                m_parent = parent;
            }

            protected override void OnItemChanged(object sender, EventArgs e)
            {
                base.OnItemChanged(sender, e);
                m_parent.ValidateControl();
            }

            protected override void OnItemPropertyChanged(object sender, EventArgs e)
            {
                base.OnItemPropertyChanged(sender, e);
                m_parent.ValidateControl();
            }

            protected override void OnItemAdded(object sender, EventArgs e)
            {
                // GetFileName keeps the last path segment with its extension, so a project path
                // ending in "City.prj" yields "City.prj".
                string node_path = System.IO.Path.GetFileName(m_parent.Structure.Project.ProjectPath);
                
                // With that project and an item named "Z1", the text becomes
                // "City.prj-Z1_ZEB.idbr".
                m_parent.txtResultsFile.Text = node_path + "-" + m_parent.m_mediator.CurrentItem.Name + "_ZEB.idbr";
                // Setting Text from code is followed by an explicit push, so the generated name is
                // written into the new item.
                m_parent.OnControlUpdatedFromCode(m_parent.txtResultsFile);      
            }
        }
        /// <summary>
        /// Forwards to the item-controls mediator so the given control's getter writes its current
        /// value into the current item.
        /// </summary>
        private void OnControlUpdatedFromCode(Control control)
        {
            if (m_mediator != null)
            {
                m_mediator.ItemControlsMediator.OnControlUpdated(control);
            }
        }
    }
}
