/*
 * Builds and searches a menu tree in which every node keeps its parent and an optional list of
 * children. Child items are created bottom-up and passed to their parent's constructor, which
 * adopts them by overwriting their parent link. The Add*Item helpers create children already
 * linked to this node, and the AddRoot* helpers also append them to this node's list. Project and
 * Menu climb the parent chain, and the FindItem family walks the tree depth-first.
 */
using FOG.Common;
using FOG.Interfaces;
using System.Collections.Generic;
using System.Drawing;

namespace FOG.Project
{
    public abstract class FOGMenuParentItem : IFOGMenuParentItem
    {
        #region methods

        public FOGMenuParentItem(IFOGMenuParentItem parentItem, params IFOGMenuItem[] items)
        {
            m_parentItem = parentItem;
            if (items != null)
            {
                m_items = new List<IFOGMenuItem>(items);
                // Every item must derive from FOGMenuParentItem because of this cast; a child
                // built with another parent is relinked here, so the constructor that receives it
                // decides its parent.
                foreach (FOGMenuParentItem child in m_items)
                {
                    child.m_parentItem = this;
                }
            }
        }

        /// <summary>
        /// Resolves by asking the parent, so a node without a parent yields null unless a subclass
        /// overrides it, as the menu root does.
        /// </summary>
        public virtual IFogProject Project => m_parentItem?.Project;

        /// <summary>
        /// Only creates a separator linked to this node; it is not added to Items, which the caller
        /// does by passing it into a constructor or through AddRootSeparatorItem.
        /// </summary>
        protected IFOGMenuItem AddSeparatorItem()
        {
            return new FOGMenuSeparatorItem(this);
        }

        protected IFOGMenuCommandItem AddCommandItem(string id, string guid, params IFOGMenuItem[] subItems)
        {
            return new FOGMenuCommandItem(id, guid, this, subItems);
        }

        protected IFOGMenuSimpleItem AddSimpleItem(string id, string title, Bitmap bitmap, params IFOGMenuItem[] subItems)
        {
            return new FOGMenuSimpleItem(id, title, bitmap, this, subItems);
        }

        protected IFOGMenuSimpleItem AddSimpleItem(string id, string title, params IFOGMenuItem[] subItems)
        {
            return AddSimpleItem(id, title, null, subItems);
        }

        /// <summary>
        /// The AddRoot helpers append to m_items, which is null for a node constructed with a null
        /// item array, such as a separator.
        /// </summary>
        protected void AddRootSeparatorItem()
        {
            m_items.Add(AddSeparatorItem());
        }

        protected void AddRootCommandItem(string id, string guid, params IFOGMenuItem[] subItems)
        {
            m_items.Add(AddCommandItem(id, guid, subItems));
        }

        protected void AddRoowSimpleItem(string id, string title, Bitmap bitmap, params IFOGMenuItem[] subItems)
        {
            m_items.Add(AddSimpleItem(id, title, bitmap, subItems));
        }

        protected void AddRootSimpleItem(string id, string title, params IFOGMenuItem[] subItems)
        {
            AddRoowSimpleItem(id, title, null, subItems);
        }
        #endregion methods

        #region IFOGMenuParentItem Members

        public IFOGMenuParentItem ParentItem => m_parentItem;

        /// <summary>
        /// Climbs parents until the first one that implements IFOGMenu.
        /// </summary>
        public IFOGMenu Menu
        {
            get
            {
                if (m_parentItem is IFOGMenu)
                {
                    return (IFOGMenu)m_parentItem;
                }
                return m_parentItem.Menu;
            }
        }

        public IList<IFOGMenuItem> Items => m_items;

        #endregion IFOGMenuParentItem Members

        #region FindItem methods
        public IFOGMenuItem FindItem(string id)
        {
            return FindItem(id, 0);
        }

        public IFOGMenuCommandItem FindCommandItem(string guid)
        {
            IFOGMenuItem item = FindItem(guid, 1);
            if (item != null && item is IFOGMenuCommandItem)
            {
                return (IFOGMenuCommandItem)item;
            }
            return null;
        }

        public IFOGMenuSimpleItem FindSimpleItem(string id)
        {
            IFOGMenuItem item = FindItem(id, 2);
            if (item != null && item is IFOGMenuSimpleItem)
            {
                return (IFOGMenuSimpleItem)item;
            }
            return null;
        }

        /// <summary>
        /// Depth-first pre-order search: each item is tested before its subtree, so the first match
        /// in menu order wins. Type 0 compares ID, type 1 compares a command item's GUID, type 2
        /// compares a simple item's ID.
        /// </summary>
        private IFOGMenuItem FindItem(string id, int type)
        {
            if (m_items != null)
            {
                foreach (IFOGMenuItem item in m_items)
                {
                    // && binds tighter than ||, so each mode's conditions group together. With
                    // type 0 and a null id the first separator matches, since separators carry a
                    // null ID.
                    if (type == 0 &&
                        item.ID == id ||
                        type == 1 && item is IFOGMenuCommandItem && ((IFOGMenuCommandItem)item).GUID == id ||
                        type == 2 && item is IFOGMenuSimpleItem && ((IFOGMenuSimpleItem)item).ID == id)
                    {
                        return item;
                    }
                    // Children with a null list, such as separators, return null here and the loop
                    // moves on to the next sibling.
                    IFOGMenuItem childItem = ((FOGMenuParentItem)item).FindItem(id, type);
                    if (childItem != null)
                    {
                        return childItem;
                    }
                }
            }
            return null;
        }

        protected IList<IFOGMenuItem> m_items;

        #endregion FindItem methods

        private IFOGMenuParentItem m_parentItem;
    }
}
