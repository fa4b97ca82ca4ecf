/*
 * Keeps the report curves that depend on a parent Extran item through the ParameterSet column.
 * InitializeEditableItemsForParent fills the editable list with the curves of one parent. The
 * overrides below tell the base class how to match, select and re-parent items, and which field
 * holds the parent id.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportCurves
{
    internal sealed class He7ReportCurveDataset : FogDependentSpecificObjectDataset<IHe7ReportCurve>
    {
        public He7ReportCurveDataset(IFogStructure structure)
            : base(structure)
        { }

        protected override IHe7ReportCurve CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7ReportCurve(newItemFogRow);
        }

        protected override string ElementName
        {
            get { return "ReportCurves"; }
        }

        public void InitializeEditableItemsForParent(IHe7Extran extran)
        {
            // The list is cleared before the initialize scope opens, so a null parent still leaves
            // it empty.
            EditableItems.Clear();

            // The using block disposes the initialize scope even on the early return for a null
            // parent.
            using (BeginEditableItemsInitialize())
            {
                if (extran == null)
                {
                    EditableParentId = null;
                    return;
                }

                EditableParentId = extran.ID;

                foreach (IHe7ReportCurve item in SelectItemsCorrespondingToParentId(extran.ID))
                    EditableItems.Add(item);
            }
        }

        /// <summary>
        /// This compares against EditableParentId without the empty check used in
        /// SelectItemsCorrespondingToParentId. When EditableParentId is null, a curve whose
        /// ParameterSetId is null also compares equal.
        /// </summary>
        protected override bool IsItemBelongToParent(IHe7ReportCurve item)
        {
            return item.ParameterSetId == EditableParentId;
        }

        /// <summary>
        /// Curves with a null or empty ParameterSetId are never selected, even when parentId itself
        /// is empty.
        /// </summary>
        protected override IEnumerable<IHe7ReportCurve> SelectItemsCorrespondingToParentId(string parentId)
        {
            return this.SelectFromAllItems(
                reportCurve => reportCurve.ParameterSetId == parentId &&
                !string.IsNullOrEmpty(reportCurve.ParameterSetId));
        }

        protected override void RenameParentId(IHe7ReportCurve item, string newId)
        {
            item.ParameterSetId = newId;
        }

        /// <summary>
        /// This names the same column that ParameterSetId reads and RenameParentId writes.
        /// </summary>
        protected override string SecondaryIdInternalFieldName
        {
            get { return "ParameterSet"; }
        }
    }
}
