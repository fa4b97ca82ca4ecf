// Stands in for the host's command bars (ArcMap's ICommandBar: a toolbar, menu bar or menu holding
// command items): registered toolbars, the host's main menu and its menus.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;

namespace ArcMap
{
    public class HostCommandBar : HostCommandItem, ICommandBar
    {
        private readonly HostApplication m_application;
        private readonly List<HostCommandItem> m_items = new List<HostCommandItem>();
        private readonly string m_id;

        /// <param name="id">The ProgID (or CLSID) the bar is found by.</param>
        public HostCommandBar(HostApplication application, string id, string caption, esriCmdBarType barType, ComClass comClass = null)
            : base(application, comClass)
        {
            m_application = application;
            m_id = id;
            BarType = barType;
            Name = id;
            Caption = caption;
        }

        public esriCmdBarType BarType { get; }

        public bool Visible { get; set; }

        public IList<HostCommandItem> Items => m_items.AsReadOnly();

        /// <summary>Raised when items are added or removed or the bar is shown or hidden.</summary>
        public event EventHandler Changed;

        /// <summary>Raised by Popup: the window shows the bar as a context menu at the point.</summary>
        public event EventHandler<System.Drawing.Point> PopupRequested;

        public override UID ID => new UIDClass { Value = ComClass != null ? ComClass.ClsidText : m_id };

        public override esriCommandTypes Type => BarType == esriCmdBarType.esriCmdBarTypeToolbar
            ? esriCommandTypes.esriCmdTypeToolbar : esriCommandTypes.esriCmdTypeMenu;

        /// <summary>Whether the identifier (ProgID, CLSID, name or caption) names this bar.</summary>
        public bool IsNamed(string identifier)
        {
            return string.Equals(identifier, m_id, StringComparison.OrdinalIgnoreCase)
                || string.Equals(identifier, Name, StringComparison.OrdinalIgnoreCase)
                || (ComClass != null && ComClass.Matches(identifier))
                || string.Equals(identifier, Caption, StringComparison.OrdinalIgnoreCase);
        }

        public override void Execute()
        {
            Dock(esriDockFlags.esriDockShow);
        }

        #region ICommandBar

        public override int Count => m_items.Count;

        public ICommandItem this[object index]
        {
            get
            {
                if (index is int position) return position >= 0 && position < m_items.Count ? m_items[position] : null;
                return Find(index, true);
            }
        }

        /// <summary>Places the registered command (or menu bar) named by the UID; returns null when nothing of that name is registered.</summary>
        public ICommandItem Add(UID uid, object index = null)
        {
            string identifier = Convert.ToString(uid?.Value);
            HostCommandItem item = m_application.HostCommandBars.FindBar(identifier);
            if (item == null)
            {
                ComClass comClass = m_application.Registrar.Find(identifier);
                if (comClass == null) return null;
                item = new HostCommandItem(m_application, comClass, uid.SubType);
            }
            Insert(item, index);
            return item;
        }

        public ICommandItem CreateMacroItem(string Name, int faceID, string Action, object index = null)
        {
            var item = new HostCommandItem(m_application, null) { Name = Name, Caption = Name, FaceID = faceID, Action = Action };
            Insert(item, index);
            return item;
        }

        public ICommandItem CreateMenu(UID menuId, object index = null)
        {
            string identifier = Convert.ToString(menuId?.Value);
            var menu = new HostCommandBar(m_application, identifier, identifier, esriCmdBarType.esriCmdBarTypeMenu, m_application.Registrar.Find(identifier));
            Insert(menu, index);
            return menu;
        }

        public void Dock(esriDockFlags dockFlags, object referenceBar = null)
        {
            // ArcMap docks the bar at the side or floating position that the flags name, relative
            // to referenceBar. This stub ignores referenceBar and the position, and shows the bar
            // for every flag set that lacks esriDockHide.
            if ((dockFlags & esriDockFlags.esriDockHide) != 0)
                Visible = false;
            else
                Visible = true;
            OnChanged();
        }

        /// <summary>Finds an item by CLSID, ProgID, name or caption, in this bar and (unless noRecurse) its menus.</summary>
        public ICommandItem Find(object identifier, bool noRecurse = false)
        {
            return FindItem(HostCommandBars.IdentifierText(identifier), noRecurse);
        }

        public bool IsVisible()
        {
            return Visible && (ParentBar == null || ParentBar.IsVisible());
        }

        public void Popup(int X = 0, int Y = 0)
        {
            PopupRequested?.Invoke(this, new System.Drawing.Point(X, Y));
        }

        #endregion

        internal HostCommandItem FindItem(string identifier, bool noRecurse)
        {
            if (string.IsNullOrEmpty(identifier)) return null;
            foreach (HostCommandItem item in m_items)
            {
                var bar = item as HostCommandBar;
                if (bar != null ? bar.IsNamed(identifier) : Names(item, identifier)) return item;
            }
            if (noRecurse) return null;
            foreach (HostCommandBar bar in m_items.OfType<HostCommandBar>())
            {
                HostCommandItem found = bar.FindItem(identifier, false);
                if (found != null) return found;
            }
            return null;
        }

        internal int IndexOf(HostCommandItem item)
        {
            return m_items.IndexOf(item);
        }

        internal void Insert(HostCommandItem item, object index)
        {
            item.ParentBar?.Remove(item);
            int position = index is int i && i >= 0 && i <= m_items.Count ? i : m_items.Count;
            m_items.Insert(position, item);
            item.ParentBar = this;
            OnChanged();
        }

        internal void Remove(HostCommandItem item)
        {
            if (m_items.Remove(item))
            {
                item.ParentBar = null;
                OnChanged();
            }
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
            ParentBar?.OnChanged();
        }

        private static bool Names(HostCommandItem item, string identifier)
        {
            if (item.ComClass != null) return item.ComClass.Matches(identifier);
            return string.Equals(item.Name, identifier, StringComparison.OrdinalIgnoreCase);
        }
    }
}
