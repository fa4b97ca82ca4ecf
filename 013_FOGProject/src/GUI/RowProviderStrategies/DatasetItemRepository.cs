/*
 * Coordinates creating, copying and renaming dataset items. Names come from the name manipulation
 * strategy and are checked against the dataset and the optional name validator; only after that is
 * the dataset or the item changed. Dataset and NameManipulationStrategy must be set before use,
 * while NameValidator may stay null. Replacing the dataset through ChangeDataset raises
 * DatasetUpdated so that listeners can rebind.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Common.Properties;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class DatasetItemRepository<T> : IDatasetItemRepository<T>
        where T : class, IFogParameter
    {
        public IFogUniqueIdRowProviderDataset<T> Dataset { get; set; }

        public IFogItemNameManipulationStrategy<T> NameManipulationStrategy { get; set; }

        public IDatasetItemListNameValidator<T> NameValidator { get; set; }

        /// <summary>
        /// Assigning the Dataset property directly does not raise DatasetUpdated, so use this
        /// method when listeners must refresh.
        /// </summary>
        public void ChangeDataset(IFogUniqueIdRowProviderDataset<T> dataset)
        {
            Dataset = dataset;
            OnDatasetUpdated();
        }

        public T CreateNewItem(Control parentControl)
        {
            if (parentControl == null)
            {
                throw new ArgumentNullException(nameof(parentControl));
            }

            // Prompting for a name, validating it and creating the item all happen inside the
            // strategy; this method only passes it the current dataset.
            return NameManipulationStrategy
                .GetNewItemWithValidName(parentControl, Dataset);
        }

        public event EventHandler DatasetUpdated;

        public T CopyItem(T selectedItem, Control parentControl)
        {
            if (selectedItem == null)
            {
                return null;
            }

            if (parentControl == null)
            {
                throw new ArgumentNullException(nameof(parentControl));
            }

            // A null or empty name, or the unchanged ID, means the user cancelled or changed
            // nothing, so nothing is copied and null is returned.
            string newItemName = NameManipulationStrategy
                .GetNewNameForExistingItem(parentControl,
                    selectedItem);

            if (String.IsNullOrEmpty(newItemName) || String.Equals(selectedItem.ID, newItemName))
            {
                return null;
            }

            // Only rows that are already stored and unchanged can be copied. New or edited rows
            // are refused before any name check.
            if (selectedItem.Row.RowStatus == FogRowStatuses.Created)
            {
                throw new FogValidationException(Resources.CANNOT_COPY_ITEM_THAT_IS_NOT_STORED_YET);
            }

            if (selectedItem.Row.RowStatus == FogRowStatuses.Modified)
            {
                throw new FogValidationException(Resources.CANNOT_COPY_MODIFIED_ITEM);
            }

            ValidateRenaming(selectedItem, newItemName);

            Dataset.CopyAndInsertItem(selectedItem, newItemName);

            // The copy is fetched back by its new name, and the result is null if the dataset
            // holds no item with that ID.
            return Dataset.Items.FirstOrDefault(i => i.ID == newItemName);
        }

        public void RenameItem(T selectedItem, Control parentControl)
        {
            if (selectedItem == null)
            {
                return;
            }

            string newItemName = NameManipulationStrategy
                .GetNewNameForExistingItem(parentControl,
                    selectedItem);

            if (String.IsNullOrEmpty(newItemName) || String.Equals(selectedItem.ID, newItemName))
            {
                return;
            }

            ValidateRenaming(selectedItem, newItemName);

            // The new ID is assigned under a wait cursor, and the item is then flagged as
            // modified.
            using (new WaitCursorHelper().Start(false))
            {
                selectedItem.AssignId(newItemName);
            }

            selectedItem.SetModified();
        }

        private void ValidateRenaming(T selectedItem, string newItemName)
        {
            // A name already present in the dataset is rejected first. The optional validator then
            // applies its own rules and may throw.
            if (Dataset.Exists(newItemName))
            {
                throw new FogValidationException(Resources.ITEM_EXISTS);
            }

            if (NameValidator != null)
            {
                NameValidator.ValidateRenaming(selectedItem, newItemName);
            }
        }

        public IFogRowUniqueIdProviderCollection<T> Items
        {
            get { return Dataset.Items; }
        }

        private void OnDatasetUpdated()
        {
            DatasetUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
