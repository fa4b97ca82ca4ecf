/*
 * Binds the edge items of one structure to a data grid. EdgeItemDataset supplies the editable
 * items and new items, and BauwerkName selects which parent's items are shown. Both must be set
 * before UpdateValues, which dereferences the dataset.
 */
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructureEdgeItem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.Structure
{
    internal class StructureEdgeItemGridStrategy : SimpleRowProvidersGridStrategy<IHeStructureEdgeItem>
    {
        public HeStructureEdgeItemDataset EdgeItemDataset { get; set; }

        public string BauwerkName { get; set; }

        /// <summary>
        /// A copy is a new HeStructureEdgeItem built over the same item's Row.
        /// </summary>
        protected override IHeStructureEdgeItem CreateCopy(IHeStructureEdgeItem item)
        {
            return new HeStructureEdgeItem(item.Row);
        }

        protected override IFogRowProviderCollection<IHeStructureEdgeItem> EditableItems
        {
            get
            {
                return EdgeItemDataset.EditableItems;
            }
        }

        protected override IHeStructureEdgeItem CreateNewItem()
        {
            return EdgeItemDataset.CreateNewItem();
        }

        /// <summary>
        /// The grid's data source is cleared first. Then the editable items are reconciled and
        /// rebuilt for BauwerkName before the grid is bound again.
        /// </summary>
        public override void UpdateValues()
        {
            base.DataGrid.DataSource = null;
            EdgeItemDataset.ReconcileEditableItems();
            EdgeItemDataset.InitializeEditableItemsForParent(BauwerkName);
            base.AssignNewDataSource();
        }

        /// <summary>
        /// Removes the rows at the grid's selected indices through the base Remove.
        /// </summary>
        public void RemoveSelected()
        {
            Remove(base.SelectedIndices);
        }
    }
}
