/*
 * Builds a fixed-size dialog with a path box, a browse button, and OK and cancel buttons. The box
 * starts with the stored ComparisonDatabasePath, and browsing opens at the typed path and writes
 * the chosen folder back into the box. OK's click handler trims the text, writes it to the model
 * comparison settings and stores the project's settings; cancel writes nothing.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ModelComparison
{
    /// <summary>
    /// Sets the folder of the comparison database of the project; on OK the path is kept in the
    /// project's settings and stored with them.
    /// </summary>
    public class FrmModelComparisonSettings : StandardApplicationDialog
    {
        private readonly IFogProject m_project;
        private readonly TextBox txtPath;

        public FrmModelComparisonSettings(IFogProject project)
        {
            m_project = project;
            Text = Resources.MODEL_COMPARISON;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            Width = 520;
            Height = 140;

            txtPath = new TextBox { Left = 12, Top = 12, Width = 400, Text = Settings.ComparisonDatabasePath };
            var btnBrowse = new Button { Left = 420, Top = 10, Width = 75, Text = "..." };
            btnBrowse.Click += OnBrowse;
            var btnOk = new Button { Left = 340, Top = 60, Width = 75, Text = "OK", DialogResult = DialogResult.OK };
            btnOk.Click += OnOk;
            var btnCancel = new Button { Left = 420, Top = 60, Width = 75, Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtPath, btnBrowse, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The settings are reached through the project's settings manager on each access. The cast
        /// requires that manager to implement IHe7SettingsManager; otherwise it throws
        /// InvalidCastException.
        /// </summary>
        private IHe7ModelComparisonSettings Settings =>
            ((IHe7SettingsManager)m_project.SettingsManager).ModelComparisonSettings;

        private void OnBrowse(object sender, EventArgs e)
        {
            // SelectedPath starts at the typed text so the browser opens there, and the browser is
            // disposed after use.
            using (var dialog = new FolderBrowserDialog { Description = Resources.CAPTION_CHOOSE_DATABASE, SelectedPath = txtPath.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtPath.Text = dialog.SelectedPath;
                }
            }
        }

        private void OnOk(object sender, EventArgs e)
        {
            // The button's DialogResult of OK closes the form once this handler has run. Trimming
            // removes spaces around the path, and an empty box stores an empty path.
            Settings.ComparisonDatabasePath = txtPath.Text.Trim();
            // Store is called on the whole settings manager.
            m_project.SettingsManager.Store();
        }
    }
}
