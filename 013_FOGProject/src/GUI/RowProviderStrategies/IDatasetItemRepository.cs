/*
 * A contract for creating, copying and renaming the parameter items of one dataset, using a
 * Windows Forms control as parent. It also exposes the items, can switch datasets, and raises
 * DatasetUpdated.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public interface IDatasetItemRepository<T> where T : class, IFogParameter
    {
        T CreateNewItem(Control parentControl);

        T CopyItem(T selectedItem, Control parentControl);

        void RenameItem(T selectedItem, Control parentControl);

        IFogRowUniqueIdProviderCollection<T> Items { get; }

        void ChangeDataset(IFogUniqueIdRowProviderDataset<T> dataset);

        event EventHandler DatasetUpdated;
    }
}
