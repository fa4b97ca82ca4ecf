/*
 * Grid strategy for editing the items of a user cross-section list. New rows are created through
 * the item constructor factory, and each list change flags the owning list as modified.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists
{
    internal sealed class UserCrossSectionsGridStrategy :
        ListDataGridViewStrategy<He7CrossSectionListItem>
    {
        public UserCrossSectionsGridStrategy()
        {
            ConstructorFactory = new He7CrossSectionListItemConstructor();
        }

        public IHe7CrossSectionList CrossSectionList { get; set; }
        public DataGridViewComboBoxColumn TypeColumn { get; set; }

        protected override IList<He7CrossSectionListItem> OriginalValuesList
        {
            get
            {
                // With no list assigned, there are no original values.
                if (CrossSectionList == null)
                    return null;

                return CrossSectionList.Items;
            }
        }

        protected override He7CrossSectionListItem CreateCopy(He7CrossSectionListItem item)
        {
            return new He7CrossSectionListItem(item);
        }

        protected override void OnListChanged()
        {
            base.OnListChanged();
            // CrossSectionList must be set by the time the list changes, or this call throws
            // NullReferenceException.
            CrossSectionList.SetModified();
        }
    }
}
