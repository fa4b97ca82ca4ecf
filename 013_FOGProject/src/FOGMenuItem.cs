/*
 * Adds an identifier to the menu tree node; an item whose ID is null is treated as a separator,
 * which is how separator items are built.
 */
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
    public abstract class FOGMenuItem : FOGMenuParentItem, IFOGMenuItem
    {
        public FOGMenuItem(string id, IFOGMenuParentItem parentItem, params IFOGMenuItem[] subItems) : base(parentItem, subItems)
        {
            m_id = id;
        }

        #region properties

        public string ID => m_id;

        public bool IsSeparator => m_id == null;

        #endregion properties

        private string m_id;

    }
}
