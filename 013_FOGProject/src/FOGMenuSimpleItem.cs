/*
 * Menu entry with its own ID, display title and optional bitmap, all set once in the constructor;
 * unlike command items it refers to no application command.
 */
using FOG.Common;
using FOG.Interfaces;
using System.Drawing;

namespace FOG.Project
{
    public sealed class FOGMenuSimpleItem :
        FOGMenuItem, IFOGMenuSimpleItem
    {
        public FOGMenuSimpleItem(string id, string title, Bitmap bitmap, IFOGMenuParentItem parentItem, params IFOGMenuItem[] subItems)
            : base(id, parentItem, subItems)
        {
            m_title = title;
            m_bitmap = bitmap;
        }

        #region properties

        public string Title
        {
            get { return m_title; }
        }

        public Bitmap Bitmap => m_bitmap;

        #endregion properties

        private string m_title;
        private Bitmap m_bitmap;		// can be null
    }
}
