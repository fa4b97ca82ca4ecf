/*
 * Shows a geodatabase workspace's path in a text box the user cannot edit, and setting the
 * workspace updates the text.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Read-only text box showing the path of a geodatabase workspace.
    /// </summary>
    public class EsriGeodatabaseTextBox : TextBox
    {
        private IWorkspace m_workspace;

        public EsriGeodatabaseTextBox()
        {
            ReadOnly = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWorkspace Workspace
        {
            get { return m_workspace; }
            set
            {
                m_workspace = value;
                // A null workspace empties the box; the text follows the workspace only when this
                // setter runs.
                Text = value == null ? string.Empty : value.PathName;
            }
        }
    }
}
