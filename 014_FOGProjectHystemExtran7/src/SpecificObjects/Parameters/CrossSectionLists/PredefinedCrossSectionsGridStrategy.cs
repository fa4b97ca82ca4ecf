/*
 * Grid strategy that edits a plain list of cross-section list items assigned through Items. Copies
 * of rows are made with the item's copy constructor.
 */
using System.Collections.Generic;
using FOG.Project.GUI;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists
{
    internal sealed class PredefinedCrossSectionsGridStrategy :
        ListDataGridViewStrategy<He7CrossSectionListItem>
    {
        public IList<He7CrossSectionListItem> Items { get; set; }

        protected override IList<He7CrossSectionListItem> OriginalValuesList
        {
            get { return Items; }
        }

        protected override He7CrossSectionListItem CreateCopy(He7CrossSectionListItem item)
        {
            return new He7CrossSectionListItem(item);
        }
    }
}
