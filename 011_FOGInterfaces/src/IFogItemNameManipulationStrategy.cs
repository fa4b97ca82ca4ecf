/*
 * Produces valid names for new or renamed dataset items, taking a parent control. It checks them
 * with a replaceable name validator and a MaxIdLength limit.
 */
using System.Windows.Forms;

namespace FOG.Interfaces
{
    public interface IFogItemNameManipulationStrategy<T> where T : IFogParameter
    {
        void Validate();
        T GetNewItemWithValidName(Control parent, IFogUniqueIdRowProviderDataset<T> dataset);
        string GetNewNameForExistingItem(Control parent, T existingItem);

        int MaxIdLength { get; set; }

        IDatasetItemListNameValidator<T> NameValidator { get; set; }
    }
}
