/*
 * Connects a list mediator for a dataset of parameters with a mediator for the controls that edit
 * the current item. The first Initialize sets up the item controls, pushes the default ID and the
 * maximum ID length into the list mediator, subscribes to its events and hands it the dataset.
 * Later calls only rebind the dataset. Selection changes move the current item into the controls,
 * and property changes refresh them. Subclasses hook renames, deletions, additions and extra setup
 * through the virtual methods.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogParametersListToControlMediator<T>
        where T : class, IFogParameter
    {
        private bool m_isInitialized;

        public DatasetItemListControlMediator<T> ListMediator { get; set; }

        public FogDataItemControlMediator<T> ItemControlsMediator { get; set; }

        public IFogUniqueIdRowProviderDataset<T> Dataset { get; set; }

        public string DefaultItemId { get; set; }

        public int MaxIdLength { get; set; }

        public void Initialize()
        {
            try
            {
                if (!m_isInitialized)
                {
                    InitializeNewMediator();
                }
                else
                {
                    UpdateDataset();
                }
            }
            finally
            {
                // This runs in finally, so even if setup throws, the next call only rebinds the
                // dataset instead of repeating the subscriptions.
                m_isInitialized = true;
            }
        }

        private void InitializeNewMediator()
        {
            ItemControlsMediator.Initialize();

            // The default ID and the maximum length are configured before ListMediator.Initialize
            // is called with the dataset.
            ListMediator.DefaultItemId = DefaultItemId;
            ListMediator.NameManipulationStrategy.MaxIdLength = MaxIdLength;
            ListMediator.ItemChanged += OnItemChanged;
            ListMediator.ItemAdded += OnItemAdded;
            ListMediator.ItemPropertyChanged += OnItemPropertyChanged;
            // Renaming is forwarded through a lambda, so this handler cannot be unsubscribed
            // later.
            ListMediator.ItemRenaming += (s, e) => OnItemRenaming();
            ListMediator.ItemRenamed += OnItemRenamed;
            ListMediator.ItemDeleted += OnItemDeleted;

            ListMediator.Initialize(Dataset);

            // This runs last, once the list mediator is initialized, so subclasses see a list that
            // is already set up.
            CustomComponentsInitialize();
        }

        protected virtual void OnItemRenaming()
        {
        }

        protected virtual void OnItemRenamed(object sender, RenameDatasetItemEventArgs e)
        {
        }

        protected virtual void OnItemDeleted(object sender, DeleteDatasetItemsEventArgs e)
        {
        }

        protected virtual void CustomComponentsInitialize()
        {
        }

        private void UpdateDataset()
        {
            ListMediator.Initialize(Dataset);
        }

        public void SelectDefaultItem()
        {
            ListMediator.SelectItemById(DefaultItemId);
        }

        protected virtual void OnItemPropertyChanged(object sender, EventArgs e)
        {
            ItemControlsMediator.UpdateControlValues();
        }

        protected virtual void OnItemChanged(object sender, EventArgs e)
        {
            ItemControlsMediator.CurrentItem = CurrentItem;
        }

        protected virtual void OnItemAdded(object sender, EventArgs e)
        {
        }

        public T CurrentItem
        {
            get { return ListMediator.CurrentItem; }
        }
    }
}
