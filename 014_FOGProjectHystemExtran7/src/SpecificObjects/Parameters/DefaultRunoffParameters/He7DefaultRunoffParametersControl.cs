/*
 * An editor control for one default runoff parameters item, with five drop-downs that each pick a
 * parameter set id for building, road, green, water and virtual-area surfaces. The constructor
 * binds each combo box to one property of the mediator's current item, with one lambda showing the
 * stored id and one writing the selection back. On load the drop-downs are filled with ids, the
 * mediator is initialized, and a current item is chosen or created. OnActivated refills the
 * drop-downs each time, and the combo boxes are enabled only while a current item exists.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters
{
    /// <summary>
    /// Saisie des default runoff parameters
    /// </summary>
    internal partial class He7DefaultRunoffParametersControl : FogParameterControl, IFogParameterControlHelpCode
    {
        /// <summary>
        /// Assure le lien entre les contrôles d'édition et l'élément courant
        /// </summary>
        private readonly FogDataItemControlMediator<IHe7DefaultRunoffParameters> m_itemsControlMediator;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="He7DefaultRunoffParametersControl" />.
        /// </summary>
        public He7DefaultRunoffParametersControl()
        {
            InitializeComponent();

            m_itemsControlMediator = new FogDataItemControlMediator<IHe7DefaultRunoffParameters>();
            // Each write-back uses "as string", so a selected value that is not a string is stored
            // as null rather than throwing.
            m_itemsControlMediator.BindKeyValueComboboxToProperty(
                cmbBuildingParameterSet,
                (control, item) => control.SelectItemByValue(item.BuildingParameterSetId),
                (control, item) => item.BuildingParameterSetId = control.GetSelectedValue() as string);
            m_itemsControlMediator.BindKeyValueComboboxToProperty(
                cmbRoadParameterSet,
                (control, item) => control.SelectItemByValue(item.RoadParameterSetId),
                (control, item) => item.RoadParameterSetId = control.GetSelectedValue() as string);
            m_itemsControlMediator.BindKeyValueComboboxToProperty(
                cmbGreenParameterSet,
                (control, item) => control.SelectItemByValue(item.GreenParameterSetId),
                (control, item) => item.GreenParameterSetId = control.GetSelectedValue() as string);
            m_itemsControlMediator.BindKeyValueComboboxToProperty(
                cmbWaterParameterSet,
                (control, item) => control.SelectItemByValue(item.WaterParameterSetId),
                (control, item) => item.WaterParameterSetId = control.GetSelectedValue() as string);
            m_itemsControlMediator.BindKeyValueComboboxToProperty(
                cmbVirtualAreaParameterSet,
                (control, item) => control.SelectItemByValue(item.VirtualParameterSetId),
                (control, item) => item.VirtualParameterSetId = control.GetSelectedValue() as string);
        }

        /// <summary>
        /// The cast requires ParameterSet to be an IHe7DefaultRunoffParameterSet, or this throws;
        /// it also throws if ParameterSet is null.
        /// </summary>
        private IFogUniqueIdRowProviderDataset<IHe7DefaultRunoffParameters> Dataset => ((IHe7DefaultRunoffParameterSet)ParameterSet).Dataset;

        protected override void SelectDefaultItem()
        {
            // Picks the item matching DefaultItemId; if this leaves CurrentItem null, OnLoad falls
            // back to the dataset's first item.
            m_itemsControlMediator.CurrentItem = Dataset.Items.GetById(DefaultItemId);
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // Ids are loaded before the mediator initializes, so the binding lambdas select
                // among filled drop-down entries.
                AgjustParameterIdsInDropDowns();

                m_itemsControlMediator.Initialize();

                // With no current item, an empty dataset gets one new item first, so that Items[0]
                // always exists here.
                if (m_itemsControlMediator.CurrentItem == null)
                {
                    if (Dataset.Items.Count == 0)
                    {
                        Dataset.Items.Add(Dataset.CreateNewItem());
                    }
                    m_itemsControlMediator.CurrentItem = Dataset.Items[0];
                }
            }
            catch (Exception ex)
            {
                // Any failure during loading is shown to the user instead of escaping OnLoad.
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
            finally
            {
                // Runs even after an error, so the enabled state always matches whether a current
                // item was set.
                SetControlsEnabled();
            }
        }

        private void AgjustParameterIdsInDropDowns()
        {
            // Without a parameter set there are no ids to offer, so the drop-downs are left as
            // they are.
            if (ParameterSet == null)
            {
                return;
            }

            AdjustRunoffParameterSetCombobox(cmbBuildingParameterSet);
            AdjustRunoffParameterSetCombobox(cmbRoadParameterSet);
            AdjustRunoffParameterSetCombobox(cmbGreenParameterSet);
            AdjustRunoffParameterSetCombobox(cmbWaterParameterSet);
            AdjustRunoffParameterSetCombobox(cmbVirtualAreaParameterSet);
        }

        private void AdjustRunoffParameterSetCombobox(FogIdEnumerationComboBox combobox)
        {
            // All five drop-downs are filled from the same "RunoffParameters" category.
            InitializeParameterSetIdsDropDown(combobox, "RunoffParameters");
        }

        private IHe7DefaultRunoffParameters CurrentSubcatchment => m_itemsControlMediator.CurrentItem;

        private void SetControlsEnabled()
        {
            try
            {
                // The chained assignment gives all five combo boxes the same value: editable only
                // when an item is selected.
                cmbBuildingParameterSet.Enabled =
                    cmbGreenParameterSet.Enabled =
                    cmbRoadParameterSet.Enabled =
                    cmbWaterParameterSet.Enabled =
                    cmbVirtualAreaParameterSet.Enabled = CurrentSubcatchment != null;
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();
            AgjustParameterIdsInDropDowns();
        }

        /// <summary>
        /// Exposes the help code used for this parameter page through IFogParameterControlHelpCode.
        /// </summary>
        public FogHelpCodes HelpCode => FogHelpCodes.ParameterDefaultAbflussparameter;
    }
}
