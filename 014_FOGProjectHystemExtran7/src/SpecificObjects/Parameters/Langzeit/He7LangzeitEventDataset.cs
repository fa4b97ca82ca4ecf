/*
 * Holds a structure's long-term events and groups them under their parent parameter set through
 * each event's Langzeit column. It creates He7LangzeitEvent wrappers for new rows and rewrites
 * that column when a parent is renamed.
 */
using System.Collections.Generic;
using FOG.Project.Objects.RowDataset;
using FOG.Project.Objects;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Langzeit
{
    internal sealed class He7LangzeitEventDataset : FogDependentSpecificObjectDataset<IHe7LangzeitEvent>
    {
        public He7LangzeitEventDataset(IFogStructure structure) : base(structure)
        {
        }

        protected override string ElementName => "LangzeitEvent";
        protected override IHe7LangzeitEvent CreateNewItem(IFogRow newItemFogRow) => new He7LangzeitEvent(newItemFogRow);
        protected override string SecondaryIdInternalFieldName => "Langzeit";
        protected override bool IsItemBelongToParent(IHe7LangzeitEvent item) => item.LangzeitParameterSetId == EditableParentId;
        /// <summary>
        /// Events with a null or empty Langzeit are left out, so a null or empty parentId selects
        /// nothing.
        /// </summary>
        protected override IEnumerable<IHe7LangzeitEvent> SelectItemsCorrespondingToParentId(string parentId) =>
            SelectFromAllItems(eventItem => eventItem.LangzeitParameterSetId == parentId && !string.IsNullOrEmpty(eventItem.LangzeitParameterSetId));

        protected override void RenameParentId(IHe7LangzeitEvent item, string newId) => item.LangzeitParameterSetId = newId;
    }
}
