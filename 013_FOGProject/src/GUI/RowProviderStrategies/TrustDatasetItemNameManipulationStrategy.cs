/*
 * Naming strategy that uses the dataset's own IDs. A new item keeps the ID CreateNewItem gave it
 * after the inherited name check. An existing item keeps its current ID. The parent control is
 * never used by either method.
 */
namespace FOG.Project.GUI.RowProviderStrategies
{
    using System;
    using System.Windows.Forms;

    using FOG.Common;
    using FOG.Interfaces;

    public class TrustDatasetItemNameManipulationStrategy<T> : FogItemNameManipulationStrategy<T>
        where T : class, IFogParameter
    {
        public override T GetNewItemWithValidName(Control parent, IFogUniqueIdRowProviderDataset<T> dataset)
        {
            if (dataset == null)
            {
                throw new ArgumentNullException("dataset");
            }

            T result = dataset.CreateNewItem();
            // The generated ID goes through the inherited name check before the item is returned.
            ValidateNewItemName(result.ID, dataset);

            return result;
        }

        public override string GetNewNameForExistingItem(Control parent, T existingItem)
        {
            if (existingItem == null)
            {
                throw new ArgumentNullException("existingItem");
            }

            // Renaming keeps the existing ID unchanged.
            return existingItem.ID;
        }
    }
}
