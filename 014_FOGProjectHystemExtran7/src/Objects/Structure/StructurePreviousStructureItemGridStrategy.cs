/*
 * Binds the previous-structure items of one structure to a data grid. PreviousStructureItemDataset
 * provides the editable collection and creates new items, while BauwerkName decides whose items
 * are loaded. Both properties need values before UpdateValues runs, because it calls into the
 * dataset without a null check.
 */
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructurePreviousStructureItem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.Structure
{
    internal class StructurePreviousStructureItemGridStrategy : SimpleRowProvidersGridStrategy<IHeStructurePreviousStructureItem>
    {
        public HeStructurePreviousStructureItemDataset PreviousStructureItemDataset { get; set; }

        public string BauwerkName { get; set; }

        /// <summary>
        /// Builds a new HeStructurePreviousStructureItem over the source item's Row.
        /// </summary>
        protected override IHeStructurePreviousStructureItem CreateCopy(IHeStructurePreviousStructureItem item)
        {
            return new HeStructurePreviousStructureItem(item.Row);
        }

        protected override IFogRowProviderCollection<IHeStructurePreviousStructureItem> EditableItems
        {
            get
            {
                return PreviousStructureItemDataset.EditableItems;
            }
        }

        protected override IHeStructurePreviousStructureItem CreateNewItem()
        {
            return PreviousStructureItemDataset.CreateNewItem();
        }

        /// <summary>
        /// DataSource is set to null before the dataset reconciles and re-initializes its items for
        /// BauwerkName. The fresh source is assigned only after that.
        /// </summary>
        public override void UpdateValues()
        {
            base.DataGrid.DataSource = null;
            PreviousStructureItemDataset.ReconcileEditableItems();
            PreviousStructureItemDataset.InitializeEditableItemsForParent(BauwerkName);
            base.AssignNewDataSource();
        }

        /// <summary>
        /// Removes the selected grid rows through the base Remove, using the selected indices.
        /// </summary>
        public void RemoveSelected()
        {
            Remove(base.SelectedIndices);
        }
    }
}
