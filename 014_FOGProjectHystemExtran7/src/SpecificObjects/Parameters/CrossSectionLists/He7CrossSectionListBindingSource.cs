/*
 * Windows Forms binding source that replays edits made through bound controls onto an
 * IHe7CrossSectionList. Assigning CrossSectionList clears the source and refills it from the
 * list's items. During that refill the initializing flag stops the changes from being copied back.
 * After that, each ListChanged event is mirrored on the list as a move, a removal, an insertion or
 * a full rebuild. Exceptions during mirroring are shown to the user instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists
{
    internal sealed class He7CrossSectionListBindingSource : BindingSource
    {
        public He7CrossSectionListBindingSource(IContainer container) : base(container)
        { }

        private IHe7CrossSectionList m_crossSectionList = null;
        private bool initializing;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IHe7CrossSectionList CrossSectionList
        {
            get { return m_crossSectionList; }
            set
            {
                // The flag is raised before Clear so the reset that Clear triggers is not replayed
                // onto the old list.
                initializing = true;
                Clear();

                try
                {
                    m_crossSectionList = value;
                    // A null list leaves the source empty; the finally block still lowers the
                    // flag.
                    if (m_crossSectionList == null) { return; }
                    foreach (var item in m_crossSectionList.Items)
                    {
                        Add(item);
                    }
                }
                finally
                {
                    initializing = false;
                }
            }
        }

        protected override void OnDataError(BindingManagerDataErrorEventArgs e)
        {
            // This is a workaround for an ArgumentException that is triggered by the BindingSouce 
            // while reading values from the gui controls while the bound object is in read only mode
        }

        /// <summary>
        /// Each Add raises ItemAdded, so after initialization every value is also inserted into the
        /// bound list.
        /// </summary>
        public void AddRange(IEnumerable<He7CrossSectionListItem> values)
        {
            foreach (var value in values)
            {
                Add(value);
            }
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            try
            {
                base.OnListChanged(e);
                // The base handler runs first so bound controls refresh even while mirroring is
                // suppressed.
                if (initializing) { return; }

                He7CrossSectionListItem item;
                switch (e.ListChangedType)
                {
                    case ListChangedType.ItemMoved:
                        m_crossSectionList.MoveItem(e.OldIndex, e.NewIndex);
                        break;
                    case ListChangedType.ItemDeleted:
                        m_crossSectionList.RemoveItemAt(e.NewIndex);
                        break;
                    case ListChangedType.ItemAdded:
                        // The added item is read back from the source at its new index and
                        // inserted at the same position in the list, keeping both orders aligned.
                        item = (He7CrossSectionListItem)List[e.NewIndex];
                        m_crossSectionList.InsertItem(e.NewIndex, item);
                        break;
                    case ListChangedType.Reset:
                        // A reset rebuilds the list from the source's current contents in source
                        // order; with no list bound it does nothing.
                        if (m_crossSectionList == null) { break; }
                        m_crossSectionList.Items.Clear();
                        foreach (var dateTimeRange in List)
                        {
                            m_crossSectionList.AddItem((He7CrossSectionListItem)dateTimeRange);
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                CommonUtils.ShowUnknownErrorMessage(null, exception);
            }
        }

        /// <summary>
        /// Indices refer to the bound list. They are resolved to items before any removal so that
        /// earlier removals do not shift later indices. Each Remove then triggers ItemDeleted,
        /// which removes the item from the list too.
        /// </summary>
        public void Remove(int[] indices)
        {
            foreach (var item in indices.Select(index => m_crossSectionList.Items[index]).ToList())
            {
                Remove(item);
            }
        }
    }
}
