/*
 * Links groups to network elements and manages those links per group. Each He7GroupItem wraps one
 * row, with GroupId naming the owning group, "ElementId" the element and "ElementType" its
 * dataset. He7GroupItemDataset creates these items for rows of the "GroupFeatures" element. It
 * also fills an editable list holding only the items of one parent group, matched through GroupId.
 */
#region

using System.Diagnostics;
using System.Linq.Expressions;
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using FOG.Project.Objects.RowDataset;

#endregion

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.GroupItems
{
    internal sealed class He7GroupItem : He7ParameterBuffer, IHe7GroupItem
    {
        #region Constructor

        public He7GroupItem(IFogRow row) : base(row)
        {
        }

        #endregion

        #region Implementation

        public string GroupId
        {
            [DebuggerStepThrough] get { return Row.GetRowValue <string> ("GroupId"); }
            [DebuggerStepThrough] set
            {
                // Unlike the other setters, this one passes a FieldChangeContext with the field
                // name set explicitly instead of a property expression.
                SetRowValue(new FieldChangeContext <string> ("GroupId", value)
                    {
                        FieldName = "GroupId"
                    });
            }
        }

        /// <summary>
        /// ItemId is stored in the "ElementId" column.
        /// </summary>
        public string ItemId
        {
            [DebuggerStepThrough] get { return Row.GetRowValue <string> ("ElementId"); }
            [DebuggerStepThrough] set { SetRowValue("ElementId", value, () => ItemId); }
        }

        /// <summary>
        /// ItemDatasetName is stored in the "ElementType" column.
        /// </summary>
        public string ItemDatasetName
        {
            [DebuggerStepThrough] get { return Row.GetRowValue <string> ("ElementType"); }
            [DebuggerStepThrough] set { SetRowValue("ElementType", value, () => ItemDatasetName); }
        }
        #endregion
    }

    internal sealed class He7GroupItemDataset : FogDependentSpecificObjectDataset <IHe7GroupItem>
    {
        public He7GroupItemDataset(IFogStructure structure) : base(structure)
        {
        }

        #region Overrides

        protected override IHe7GroupItem CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7GroupItem(newItemFogRow);
        }
        protected override string ElementName
        {
            get { return "GroupFeatures"; }
        }
        #endregion
        
        /// <summary>
        /// The editable list is cleared first, so passing null leaves it empty with no parent.
        /// Otherwise the list is refilled with the group's items while the editable-items
        /// initialize scope is open.
        /// </summary>
        public void InitializeEditableItemsForParent(IHe7Group group)
        {
            EditableItems.Clear();
            using (BeginEditableItemsInitialize())
            {
                if (group == null)
                {
                    EditableParentId = null;
                }
                else
                {
                    EditableParentId = group.ID;
                    foreach (var item in SelectItemsCorrespondingToParentId(group.ID))
                    {
                        EditableItems.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Items belong to the parent currently being edited; when EditableParentId is null, only
        /// items with a null GroupId match.
        /// </summary>
        protected override bool IsItemBelongToParent(IHe7GroupItem item)
        {
            return item.GroupId == EditableParentId;
        }

        protected override void RenameParentId(IHe7GroupItem item, string newId)
        {
            item.GroupId = newId;
        }

        protected override System.Collections.Generic.IEnumerable <IHe7GroupItem> SelectItemsCorrespondingToParentId(string parentId)
        {
            // Items with a null or empty GroupId never match, so a parent ID of "" selects nothing
            // rather than every unassigned item.
            return SelectFromAllItems(groupItem => groupItem.GroupId == parentId && !string.IsNullOrEmpty(groupItem.GroupId));
        }

        /// <summary>
        /// This is the same "GroupId" column that RenameParentId changes through the GroupId
        /// property.
        /// </summary>
        protected override string SecondaryIdInternalFieldName
        {
            get { return "GroupId"; }
        }
    }
}
