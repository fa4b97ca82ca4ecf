using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ModelComparison
{
    /// <summary>
    /// Shows the attribute differences of one object of the project: per attribute the value of
    /// the project and the value of the compared model. One such window is kept per project.
    /// </summary>
    internal class ShowDifferencesForm : StandardApplicationDialog
    {
        private readonly DataGridView m_grid;
        private readonly Label m_noDifferences;

        public ShowDifferencesForm(IFogProject project)
        {
            Project = project;
            Width = 600;
            Height = 400;
            ShowInTaskbar = false;
            m_grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            m_grid.Columns.Add("AttributeName", Resources.ATTRIBUTES);
            m_grid.Columns.Add("CurrentValue", "Wert aktuell");
            m_grid.Columns.Add("ExternalValue", "Wert extern");
            m_noDifferences = new Label { Dock = DockStyle.Top, AutoSize = false, Text = Resources.NO_ATTRIBUTE_DIFFERS, Visible = false };
            Controls.Add(m_grid);
            Controls.Add(m_noDifferences);
        }

        public IFogProject Project { get; }

        /// <summary>
        /// Internal name of the element of the object shown.
        /// </summary>
        public string ElementName { get; set; }

        /// <summary>
        /// Name of the object shown.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Replaces the rows shown by the differences given.
        /// </summary>
        public void ShowDifferences(IList<AttributeChange> changes)
        {
            m_grid.Rows.Clear();
            foreach (AttributeChange change in changes)
            {
                m_grid.Rows.Add(change.AttributeName, change.CurrentValue, change.ExternalValue);
            }
            m_noDifferences.Visible = changes.Count == 0;
        }
    }
}
