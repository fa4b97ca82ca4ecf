using System.Drawing;
using System.Windows.Forms;
using FOG.Common;

namespace FOG.Project.HystemExtran7.FOG2DTools.SegmentAndGroundClassEditing
{
    /// <summary>
    /// A dialog with one grid bound to a list of value pairs of a 2D class. The grid edits the
    /// bound list in place; rows can be added and deleted.
    /// </summary>
    public abstract class ValueTableDialog : StandardApplicationDialog
    {
        private readonly DataGridView m_grid;

        protected ValueTableDialog()
        {
            m_grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = true,
                AllowUserToDeleteRows = true,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                RowHeadersWidth = 24
            };
            var closeButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = closeButton.Height + 12 };
            closeButton.Location = new Point(buttonPanel.Width - closeButton.Width - 6, 6);
            buttonPanel.Controls.Add(closeButton);
            Controls.Add(m_grid);
            Controls.Add(buttonPanel);
            AcceptButton = closeButton;
            CancelButton = closeButton;
            ClientSize = new Size(320, 300);
        }

        /// <summary>
        /// The list shown, a binding list of the value pairs.
        /// </summary>
        public object DataSource
        {
            get { return m_grid.DataSource; }
            set { m_grid.DataSource = value; }
        }

        protected DataGridViewTextBoxColumn AddColumn(string dataPropertyName, string headerText)
        {
            var column = new DataGridViewTextBoxColumn { DataPropertyName = dataPropertyName, HeaderText = headerText };
            m_grid.Columns.Add(column);
            return column;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A value still being typed is kept.
            m_grid.EndEdit();
            base.OnFormClosing(e);
        }
    }
}
