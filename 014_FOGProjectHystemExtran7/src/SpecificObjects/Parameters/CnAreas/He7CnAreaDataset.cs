/*
 * Dataset of CN areas from the CnAreas element, grouped under a parent external area. The grouping
 * uses the ParentExternalAreaId field, which is named as the secondary id field.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.CnAreas
{
    internal sealed class He7CnAreaDataset : FogDependentSpecificObjectDataset<IHe7CnArea>
    {
        public He7CnAreaDataset(IFogStructure structure)
            : base(structure)
        {
        }

        protected override IHe7CnArea CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7CnArea(newItemFogRow);
        }

        protected override string ElementName
        {
            get { return "CnAreas"; }
        }

        protected override bool IsItemBelongToParent(IHe7CnArea cnArea)
        {
            // A CN area belongs to the parent being edited when its parent id equals
            // EditableParentId.
            return cnArea.ExternalAreaId == EditableParentId;
        }

        /// <summary>
        /// Renaming a parent rewrites the link in each child CN area.
        /// </summary>
        protected override void RenameParentId(IHe7CnArea cnArea, string newId)
        {
            cnArea.ExternalAreaId = newId;
        }

        protected override IEnumerable<IHe7CnArea> SelectItemsCorrespondingToParentId(string parentId)
        {
            // Rows with a null or empty parent id never match, so an empty parentId selects
            // nothing.
            return SelectFromAllItems(cnArea =>
                cnArea.ExternalAreaId == parentId && !string.IsNullOrEmpty(cnArea.ExternalAreaId));
        }

        protected override string SecondaryIdInternalFieldName
        {
            get
            {
                return "ParentExternalAreaId";
            }
        }
    }
}
