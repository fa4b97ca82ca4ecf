/*
 * Menu entry bound to an application command by a GUID string. The command is not stored: each
 * read of Command looks the GUID up through ApplicationContext.Current and returns null when no
 * command item is found.
 */
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
    public sealed class FOGMenuCommandItem : FOGMenuItem, IFOGMenuCommandItem
    {
        public FOGMenuCommandItem(string id, string guid, IFOGMenuParentItem parentItem, params IFOGMenuItem[] subItems)
            : base(id, parentItem, subItems)
        {
            m_guid = guid;
        }

        #region properties

        public ICommand Command
        {
            get
            {
                ICommandItem commandItem = ApplicationContext.Current.GetCommandItem(m_guid);
                if (commandItem != null)
                {
                    return commandItem.Command;
                }
                return null;
            }
        }

        public string GUID => m_guid;

        #endregion properties

        private string m_guid;
    }
}
