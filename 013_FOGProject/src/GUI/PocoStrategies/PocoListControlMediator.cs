/*
 * Binds a list control to an `ExtendedBindingList` of named items, with add, rename and delete
 * buttons. `Initialize` checks the required parts, binds `Items`, subscribes the subclass's list
 * events, selects the default item or applies the current selection, and hooks the buttons;
 * `Uninitialize` undoes this. `CurrentItem` holds the single selected item, listens to its
 * `PropertyChanged`, and raises `ItemChanged` or `ItemPropertyChanged`. Exceptions from event
 * subscribers are shown as error messages instead of propagating. Naming of new and renamed items
 * is delegated to `NameManipulationStrategy`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ArcGisSystem.Containers;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.GUI.PocoStrategies
{
    public abstract class PocoListControlMediator<T> where T : class, IPocoParameter, new()
    {
        /// <summary>
        /// True while the `CurrentItem` setter swaps items, so property changes raised during the
        /// swap are not forwarded.
        /// </summary>
        private bool m_isUpdatingCurrentItem;

        private T m_currentItem;

        protected abstract void SubscribeListControlEvents();

        protected abstract void UnsubscribeListControlEvents();

        protected abstract void OnSelectedIndexChanged(object sender, EventArgs e);

        public virtual ListControl ItemsList { get; set; }

        /// <summary>
        /// When non-null, `Initialize` selects the item with this ID. `SelectItemById` also
        /// overwrites it.
        /// </summary>
        public string DefaultItemId { get; set; }

        public Button AddButton { get; set; }

        public Button RenameButton { get; set; }

        public Button DeleteButton { get; set; }

        public IPocoNameManipulationStrategy<T> NameManipulationStrategy { get; set; }

        protected abstract
            IEnumerable
            <T>
            SelectedItems
        { get; }

        public ExtendedBindingList<T> Items { get; set; }

        protected abstract
            void SelectDefaultItem();

        public
        void Initialize()
        {
            // `ItemsList`, `AddButton`, `DeleteButton` and the strategy are required;
            // `RenameButton` is optional and is checked for null wherever it is used.
            if (
                        ItemsList == null ||
                        AddButton == null ||
                        DeleteButton == null ||
                        NameManipulationStrategy == null)
            {
                throw new InvalidOperationException("Can't initialize without all necessary parameters initialized");
            }
            NameManipulationStrategy.Validate();

            // A non-null data source marks an earlier `Initialize`, and undoing it first keeps
            // handlers from being attached twice.
            if (ItemsList.DataSource != null)
            {
                Uninitialize();
            }

            ItemsList.DataSource = Items;
            SubscribeListControlEvents();

            // Without a default ID, the selection handler is run by hand so the buttons and
            // `CurrentItem` match the initial selection. `ItemChanged` is also raised explicitly,
            // because the setter raises nothing when the item does not change, for example when it
            // stays null.
            if (DefaultItemId != null)
            {
                SelectDefaultItem();
            }
            else
            {
                OnSelectedIndexChanged(ItemsList, EventArgs.Empty);
                OnItemChanged();
            }

            AddButton.Click += AddButtonClick;
            DeleteButton.Click += DeleteButtonClick;
            if (RenameButton != null)
            {
                RenameButton.Click += RenameButtonClick;
            }
        }

        public
            void Uninitialize()
        {
            // Every exception is swallowed, so this can be called in any state, including before
            // the properties are set.
            try
            {
                ItemsList.DataSource = null;

                AddButton.Click -= AddButtonClick;
                DeleteButton.Click -= DeleteButtonClick;
                if (RenameButton != null)
                {
                    RenameButton.Click -= RenameButtonClick;
                }
                UnsubscribeListControlEvents();
            }
            catch (Exception)
            {
                // no action - no need to show something bad
            }
        }

        private void RenameButtonClick(object sender, EventArgs e)
        {
            // Renaming needs exactly one selected item. An empty name, or one equal to the current
            // ID (ordinal comparison), is ignored. A name already used by another item shows an
            // info message and leaves the item as it is. The final cast requires the item to
            // implement `IRenamable`.
            var selectedItems = SelectedItems.ToList();
            if (selectedItems.Count != 1)
            {
                return;
            }
            var selectedItem = selectedItems[0];
            if (selectedItem == null)
            {
                return;
            }
            var newItemName = NameManipulationStrategy.GetNewNameForExistingItem(RenameButton,
                        selectedItem);
            if (string.IsNullOrEmpty(newItemName) ||
                        string.Equals(selectedItem.ID, newItemName))
            {
                return;
            }

            try
            {
                ValidateRenaming(selectedItem, newItemName);
            }
            catch (FogValidationException ex)
            {
                CommonUtils.ShowInfoMessage(RenameButton.FindForm(), ex.Message);
                return;
            }

            ((IRenamable)selectedItem).AssignId(newItemName);
        }

        private void ValidateRenaming(T selectedItem, string newItemName)
        {
            // The reference check excludes the selected item itself. IDs are compared with ordinal
            // `==`, so "Pump" and "pump" can coexist.
            if (Items.Any(i => i != selectedItem && i.ID == newItemName))
            {
                throw new FogValidationException(Resources.ITEM_EXISTS);
            }
        }

        private void DeleteButtonClick(object sender, EventArgs e)
        {
            var selectedItems = SelectedItems.ToList();
            if (selectedItems.Count == 0)
            {
                return;
            }

            // Duplicate selections are collapsed first. If the distinct count equals the list
            // count (for example, all 3 of 3 items selected), the list is cleared in one call
            // instead of item by item.
            if (new HashSet<T>(selectedItems).Count == Items.Count)
            {
                Items.Clear();
                return;
            }

            foreach (var item in new HashSet<T>(selectedItems))
            {
                Items.Remove(item);
            }
        }

        private void AddButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The strategy returns null when no item is created, and then nothing happens. A
                // new item is added and then selected by its ID.
                var newItem = NameManipulationStrategy.GetNewItemWithValidName(AddButton, Items);
                if (newItem == null)
                {
                    return;
                }
                Items.Add(newItem);
                SelectItemById(newItem.ID);
            }
            catch (FogValidationException ex)
            {
                CommonUtils.ShowInfoMessage(AddButton.FindForm(), ex.Message);
            }
        }

        public void SelectItemById(string id)
        {
            // Storing the ID also makes a later `Initialize` select this item.
            DefaultItemId = id;
            SelectDefaultItem();
        }

        public T CurrentItem
        {
            get
            {
                return m_currentItem;
            }

            set
            {
                // Reference equality; setting the same item again raises no event.
                if (m_currentItem == value)
                {
                    return; // nothing has changed
                }

                m_isUpdatingCurrentItem = true;
                try
                {
                    // The old item's handler is removed before the new one is attached, so only
                    // one item is ever listened to.
                    if (m_currentItem != null)
                    {
                        m_currentItem.PropertyChanged -= OnCurrentItemPropertyChanged;
                    }

                    m_currentItem = value;

                    if (m_currentItem != null)
                    {
                        m_currentItem.PropertyChanged += OnCurrentItemPropertyChanged;
                    }
                    OnItemChanged();
                }
                finally
                {
                    m_isUpdatingCurrentItem = false;
                }
            }
        }

        private void OnCurrentItemPropertyChanged(object sender, EventArgs e)
        {
            // Changes raised while `CurrentItem` is being swapped are dropped.
            if (m_isUpdatingCurrentItem)
            {
                return;
            }
            OnItemPropertyChanged();
        }

        public event EventHandler ItemChanged;
        public event EventHandler ItemPropertyChanged;

        protected void OnItemChanged()
        {
            // Exceptions from subscribers are shown in a message owned by `ItemsList` and are not
            // rethrown.
            try
            {
                if (ItemChanged != null)
                {
                    ItemChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowErrorMessage(ItemsList, ex.ToString());
            }
        }

        protected void OnItemPropertyChanged()
        {
            try
            {
                if (ItemPropertyChanged != null)
                {
                    ItemPropertyChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowErrorMessage(ItemsList, ex.ToString());
            }
        }
    }
}
