using System.Drawing;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;

namespace FOG.Project.HystemExtran7.GroupFiltering.NetworkViewFiltering
{
    /// <summary>
    /// Asks for the group whose objects the map shows, and whether to show all objects but that
    /// group instead. The list starts at "(All)"; the selection entry is not offered.
    /// </summary>
    public class GroupSelectionDialog : StandardApplicationDialog
    {
        private readonly He7GroupFilterStrategy m_groupFilterStrategy;
        private readonly He7GroupFilterControl m_groupFilterControl;
        private readonly CheckBox m_inversCheckBox;

        public GroupSelectionDialog(IFogStructure structure)
        {
            m_groupFilterControl = new He7GroupFilterControl
            {
                SupportsSelection = false,
                Location = new Point(12, 32),
                Width = 260,
                Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right
            };
            m_groupFilterStrategy = new He7GroupFilterStrategy(structure) { Combobox = m_groupFilterControl };
            m_groupFilterStrategy.Initialize();
            if (m_groupFilterControl.Items.Count > 0)
            {
                m_groupFilterControl.SelectedIndex = 0;
            }

            m_inversCheckBox = new CheckBox { Text = "Invers", Location = new Point(12, 64), AutoSize = true };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 100) };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 100) };

            Controls.Add(new Label { Text = "Group", Location = new Point(12, 12), AutoSize = true });
            Controls.Add(m_groupFilterControl);
            Controls.Add(m_inversCheckBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(284, 135);
            Text = Properties.Resources.FILTER_NETWORK_VIEW;
        }

        /// <summary>
        /// The chosen group, or "(All)".
        /// </summary>
        public IHe7GenericGroupFilter GroupFilter
        {
            get { return m_groupFilterStrategy.SelectedGroup; }
        }

        /// <summary>
        /// True to show every object except those of the group.
        /// </summary>
        public bool Invers
        {
            get { return m_inversCheckBox.Checked; }
        }
    }
}
