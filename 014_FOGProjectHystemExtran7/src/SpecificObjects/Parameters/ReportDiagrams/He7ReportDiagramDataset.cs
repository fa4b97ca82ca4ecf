/*
 * Keeps the report-diagram rows as a dataset whose items depend on a parent, linking each item to
 * its parent by its ParameterSetId value; ParameterSet is also named as the secondary id field.
 * The base class uses the overrides here to select a parent's items, check membership and rename
 * the parent link.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportDiagrams
{
    using FOG.Interfaces;
    using FOG.Project.Objects.RowDataset;
    using FOG.Project.SpecificObjects;
    using System.Collections.Generic;

    internal sealed class He7ReportDiagramDataset : FogDependentSpecificObjectDataset<IHe7ReportDiagram>
    {
        public He7ReportDiagramDataset(IFogStructure structure) : base(structure) { }

        /// <inheritdoc/>
        protected override IHe7ReportDiagram CreateNewItem(IFogRow newItemFogRow) => new He7ReportDiagram(newItemFogRow);
        /// <inheritdoc/>
        protected override string ElementName => "ReportDiagrams";

        /// <summary>
        /// Rebuilds the editable list for one parent: the list is cleared first, so a null parent
        /// leaves it empty with no parent id, and otherwise it receives every item whose
        /// ParameterSetId equals the parent's ID.
        /// </summary>
        public void InitializeEditableItemsForParent(IHe7Extran extran)
        {
            EditableItems.Clear();
            // The list is filled inside the scope from BeginEditableItemsInitialize, which is
            // disposed when the block ends, including on the early return for a null parent.
            using (BeginEditableItemsInitialize())
            {
                if (extran == null)
                {
                    EditableParentId = null;
                    return;
                }
                EditableParentId = extran.ID;

                // Items with a null or empty ParameterSetId are never selected, even when the
                // parent ID is itself empty.
                foreach (IHe7ReportDiagram reportDiagram in SelectItemsCorrespondingToParentId(extran.ID))
                {
                    EditableItems.Add(reportDiagram);
                }
            }
        }

        /// <inheritdoc/>
        protected override bool IsItemBelongToParent(IHe7ReportDiagram item) => item.ParameterSetId == EditableParentId;

        /// <inheritdoc/>
        protected override IEnumerable<IHe7ReportDiagram> SelectItemsCorrespondingToParentId(string parentId) => SelectFromAllItems(reportDiagram => reportDiagram.ParameterSetId == parentId && !string.IsNullOrEmpty(reportDiagram.ParameterSetId));

        /// <inheritdoc/>
        protected override void RenameParentId(IHe7ReportDiagram item, string newId) => item.ParameterSetId = newId;

        /// <inheritdoc/>
        protected override string SecondaryIdInternalFieldName => "ParameterSet";
    }
}
