/*
 * Abstract base for name validators of dataset items. Subclasses supply the checks for a brand-new
 * name and for renaming an existing item.
 */
namespace FOG.Project.GUI.RowProviderStrategies
{
    public abstract class DatasetItemListNameValidator<T> : FOG.Interfaces.IDatasetItemListNameValidator<T>
        where T : class, FOG.Interfaces.IFogParameter
    {
        protected DatasetItemListNameValidator()
        {
        }

        public abstract void ValidateNewName(string newItemName);

        public abstract void ValidateRenaming(T item, string newItemName);
    }
}
