/*
 * Binds the node items of one structure to a data grid. NodeItemDataset supplies the editable
 * items and new items, and BauwerkName picks the parent whose items are shown. Both must be
 * assigned before UpdateValues, which uses the dataset directly.
 */
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructureNodeItem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.Structure
{
    internal class StructureNodeItemGridStrategy : SimpleRowProvidersGridStrategy<IHeStructureNodeItem>
    {
        public HeStructureNodeItemDataset NodeItemDataset { get; set; }

        public string BauwerkName { get; set; }

        /// <summary>
        /// The copy is a new HeStructureNodeItem created over the original item's Row.
        /// </summary>
        protected override IHeStructureNodeItem CreateCopy(IHeStructureNodeItem item)
        {
            return new HeStructureNodeItem(item.Row);
        }

        protected override IFogRowProviderCollection<IHeStructureNodeItem> EditableItems
        {
            get
            {
                return NodeItemDataset.EditableItems;
            }
        }

        protected override IHeStructureNodeItem CreateNewItem()
        {
            return NodeItemDataset.CreateNewItem();
        }

        /// <summary>
        /// The grid is detached from its data source before the items are reconciled and
        /// re-initialized for BauwerkName. It is then given a new data source.
        /// </summary>
        public override void UpdateValues()
        {
            base.DataGrid.DataSource = null;
            NodeItemDataset.ReconcileEditableItems();
            NodeItemDataset.InitializeEditableItemsForParent(BauwerkName);
            base.AssignNewDataSource();
        }

        /// <summary>
        /// Removes the rows currently selected in the grid.
        /// </summary>
        public void RemoveSelected()
        {
            Remove(base.SelectedIndices);
        }
    }
}
