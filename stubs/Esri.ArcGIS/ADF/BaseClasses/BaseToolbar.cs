// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.BaseClasses (BaseToolbar).
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.ADF.BaseClasses
{
    /// <summary>A toolbar definition: the items it holds, in order, each possibly starting a group.</summary>
    public abstract class BaseToolbar : IToolBarDef
    {
        private readonly List<ToolbarItem> m_items = new List<ToolbarItem>();
        private bool m_beginGroup;

        public virtual string Caption => GetType().Name;

        public virtual string Name => GetType().Name;

        public int ItemCount => m_items.Count;

        /// <summary>The items in the order they were added.</summary>
        public IList<ToolbarItem> Items => m_items.AsReadOnly();

        public void AddItem(string progID)
        {
            AddItem(progID, 0);
        }

        public void AddItem(string progID, int subType)
        {
            m_items.Add(new ToolbarItem(progID, subType, m_beginGroup));
            m_beginGroup = false;
        }

        public void AddItem(UID uid)
        {
            AddItem(System.Convert.ToString(uid.Value), uid.SubType);
        }

        public void AddItem(System.Type type)
        {
            AddItem("{" + type.GUID.ToString().ToUpperInvariant() + "}", 0);
        }

        public void BeginGroup()
        {
            m_beginGroup = true;
        }

        public void GetItemInfo(int pos, IItemDef itemDef)
        {
            ToolbarItem item = m_items[pos];
            itemDef.ID = item.ID;
            itemDef.SubType = item.SubType;
            itemDef.Group = item.BeginsGroup;
        }
    }

    /// <summary>One entry of a toolbar or menu: a ProgID or a CLSID in braces.</summary>
    public sealed class ToolbarItem
    {
        public ToolbarItem(string id, int subType, bool beginsGroup)
        {
            ID = id;
            SubType = subType;
            BeginsGroup = beginsGroup;
        }

        public string ID { get; }
        public int SubType { get; }
        public bool BeginsGroup { get; }
    }
}
