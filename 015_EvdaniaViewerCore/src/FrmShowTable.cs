/*
 * Builds a 600 by 400 window in code around a read-only grid bound to the given table.
 */
using System.Data;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>Shows a table read-only, with a caption and an optional description above it.</summary>
    public class FrmShowTable : Form
    {
        public FrmShowTable(DataTable table, string caption, string beschreibung)
        {
            Text = caption;
            Width = 600;
            Height = 400;
            // AllowUserToAddRows false hides the empty new row a bound grid shows by default.
            Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = table };
            Controls.Add(Grid);
            if (!string.IsNullOrEmpty(beschreibung))
            {
                // Added after the grid, so it docks first at the top and the filling grid takes
                // the space below it.
                Controls.Add(new Label { Text = beschreibung, Dock = DockStyle.Top, AutoSize = true });
            }
            Table = table;
        }

        public DataTable Table { get; private set; }

        public DataGridView Grid { get; private set; }
    }
}
