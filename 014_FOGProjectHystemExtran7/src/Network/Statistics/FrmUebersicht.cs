/*
 * Shows a model-wide statistic in a two-column list, one row per property of He7NetworkStatistic.
 * The constructor only stores the structure and builds the controls. The statistic is computed in
 * OnLoad, and ShowStatistic then writes each value read by reflection.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Network.Statistics
{
    /// <summary>
    /// The network overview: the statistic of the whole model, one figure per line.
    /// </summary>
    internal class FrmUebersicht : StandardApplicationDialog
    {
        private readonly IFogStructure m_structure;

        private readonly ListView lvStatistic;

        private readonly Button btnClose;

        public FrmUebersicht(IFogStructure structure)
        {
            m_structure = structure;
            Text = "Model overview";

            lvStatistic = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            // Both headers are empty. The first column takes the property name, the second the
            // right-aligned value.
            lvStatistic.Columns.Add(string.Empty, 260);
            lvStatistic.Columns.Add(string.Empty, 140, HorizontalAlignment.Right);
            btnClose = new Button { Dock = DockStyle.Bottom, DialogResult = DialogResult.OK, Text = "OK" };

            Controls.Add(lvStatistic);
            Controls.Add(btnClose);
            AcceptButton = btnClose;
            Width = 440;
            Height = 640;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The provider works on the structure stored by the constructor, so the figures are
            // computed when the form loads, not when it is built.
            ShowStatistic(new He7NetworkStatisticProvider(m_structure).GetNetzStatistik());
        }

        private void ShowStatistic(He7NetworkStatistic statistic)
        {
            // BeginUpdate and EndUpdate hold off repainting until every row is in.
            lvStatistic.BeginUpdate();
            // Clearing first keeps a repeated call from appending a second set of rows.
            lvStatistic.Items.Clear();
            // GetProperties with no binding flags returns the public properties. Sorting by
            // metadata token gives the rows a fixed order from one run to the next.
            foreach (var property in typeof(He7NetworkStatistic).GetProperties().OrderBy(p => p.MetadataToken))
            {
                object value = property.GetValue(statistic, null);
                // A range no value was seen for keeps the provider's seeds (double.MaxValue for a
                // minimum, double.MinValue for a maximum) and shows no value.
                string text = value is double
                    ? ((double)value == double.MaxValue || (double)value == double.MinValue ? string.Empty : ((double)value).ToString("N2", CultureInfo.CurrentCulture))
                    : Convert.ToString(value, CultureInfo.CurrentCulture);
                // A double 1234.5 shows as 1,234.50 under an English culture. A null value of any
                // other type shows as an empty string.
                lvStatistic.Items.Add(new ListViewItem(new[] { property.Name, text }));
            }

            lvStatistic.EndUpdate();
        }
    }
}
