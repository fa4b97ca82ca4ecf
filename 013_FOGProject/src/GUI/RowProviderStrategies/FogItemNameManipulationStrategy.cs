/*
 * Abstract base for strategies that produce names of dataset items. Subclasses create new items
 * and new names for existing items. This base holds the maximum ID length and an optional name
 * validator, and it provides the shared checks for new names.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Common.Properties;
using FOG.Common.Controls;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public abstract class FogItemNameManipulationStrategy<T>
        : IFogItemNameManipulationStrategy<T> where T : class, IFogParameter
    {
        protected FogItemNameManipulationStrategy()
        {
        }

        public abstract T GetNewItemWithValidName(Control parent,
            IFogUniqueIdRowProviderDataset<T> dataset);

        public abstract string GetNewNameForExistingItem(Control parent, T existingItem);

        public int MaxIdLength { get; set; }

        public IDatasetItemListNameValidator<T> NameValidator { get; set; }

        public virtual void Validate()
        {
            // Zero counts as unset, so Validate fails until a length is assigned.
            if (MaxIdLength == 0)
            {
                throw new InvalidOperationException("MaxIdLength is not specified");
            }
        }

        protected void ValidateNewItemName(string newItemName,
            IFogUniqueIdRowProviderDataset<T> dataset)
        {
            // The checks run in order: blank names, then names already in the dataset, then the
            // optional validator. The first failure throws a FogValidationException.
            if (String.IsNullOrWhiteSpace(newItemName))
            {
                throw new FogValidationException(Resources.EMPTY_NAME_NOT_ALLOWED);
            }

            if (dataset.Exists(newItemName))
            {
                throw new FogValidationException(Resources.ITEM_EXISTS);
            }

            if (NameValidator != null)
            {
                NameValidator.ValidateNewName(newItemName);
            }
        }
    }
}
