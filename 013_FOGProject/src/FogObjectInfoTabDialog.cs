using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Shows the information of an object and the objects around it on tab pages; the object the
    /// dialog was opened for is its origin object.
    /// </summary>
    public class FogObjectInfoTabDialog : StandardApplicationDialog
    {
        private readonly IFogObject m_originObject;

        public FogObjectInfoTabDialog(IFogObject originObject)
        {
            m_originObject = originObject;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            Width = 480;
            Height = 560;

            // Object controls find the dialog two levels above their tab control.
            Tabs = new TabControl { Dock = DockStyle.Fill };
            var tabsPanel = new Panel { Dock = DockStyle.Fill };
            tabsPanel.Controls.Add(Tabs);
            Controls.Add(tabsPanel);
        }

        public TabControl Tabs { get; private set; }

        /// <summary>
        /// Objects are the same when they are one instance or share group and object id.
        /// </summary>
        public bool IsOriginObject(IFogObject fogObject)
        {
            if (fogObject == null || m_originObject == null)
            {
                return false;
            }
            if (ReferenceEquals(fogObject, m_originObject))
            {
                return true;
            }
            return fogObject.Group != null && m_originObject.Group != null
                   && fogObject.Group.GroupName == m_originObject.Group.GroupName
                   && fogObject.OID == m_originObject.OID;
        }
    }
}
