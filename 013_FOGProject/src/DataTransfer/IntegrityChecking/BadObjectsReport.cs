using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common;

namespace FOG.Project.DataTransfer.IntegrityChecking
{
    /// <summary>
    /// Lists the ids of the objects of one element found faulty during an import.
    /// </summary>
    public class BadObjectsReport : StandardApplicationDialog
    {
        public BadObjectsReport(string elementName, IEnumerable<string> badObjectIds)
        {
            Text = elementName;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            Width = 360;
            Height = 400;

            var idsList = new ListBox { Dock = DockStyle.Fill };
            foreach (string id in badObjectIds)
            {
                idsList.Items.Add(id);
            }

            var closeButton = new Button { Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            AcceptButton = closeButton;
            CancelButton = closeButton;

            Controls.Add(idsList);
            Controls.Add(closeButton);
        }
    }
}
