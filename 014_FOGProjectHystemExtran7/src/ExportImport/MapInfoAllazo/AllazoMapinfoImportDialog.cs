/*
 * Builds a fixed-size dialog in code that collects two paths for the ALLAZO import: the folder of
 * the MapInfo tables and the model file with the special cross sections. Each browse button opens
 * a system picker seeded with the current text and writes the chosen path back through the
 * matching property. OK and Abbrechen only close the dialog with their result, and nothing checks
 * either path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FOG.Common;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
    /// <summary>
    /// Asks for the folder of the ALLAZO MapInfo tables and for the model database that holds the
    /// special cross sections.
    /// </summary>
    public class AllazoMapinfoImportDialog : StandardApplicationDialog
    {
        private readonly TextBox txtMapinfoDirectory;
        private readonly TextBox txtSpecialProfileFile;

        public AllazoMapinfoImportDialog()
        {
            Text = "ALLAZO Import";
            Width = 520;
            Height = 210;

            var lblMapinfoDirectory = new Label { Left = 12, Top = 12, AutoSize = true, Text = "Verzeichnis der MapInfo-Tabellen" };
            txtMapinfoDirectory = new TextBox { Left = 12, Top = 32, Width = 400 };
            var btnBrowseDirectory = new Button { Left = 420, Top = 30, Width = 75, Text = "..." };
            btnBrowseDirectory.Click += OnBrowseDirectory;

            var lblSpecialProfileFile = new Label { Left = 12, Top = 64, AutoSize = true, Text = "Datei der Sonderprofile" };
            txtSpecialProfileFile = new TextBox { Left = 12, Top = 84, Width = 400 };
            var btnBrowseFile = new Button { Left = 420, Top = 82, Width = 75, Text = "..." };
            btnBrowseFile.Click += OnBrowseFile;

            // A button's DialogResult closes the modal dialog with that result when the button is
            // clicked; AcceptButton and CancelButton bind Enter and Escape to these two buttons.
            var btnOk = new Button { Left = 340, Top = 130, Width = 75, Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Left = 420, Top = 130, Width = 75, Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[]
            {
                lblMapinfoDirectory, txtMapinfoDirectory, btnBrowseDirectory,
                lblSpecialProfileFile, txtSpecialProfileFile, btnBrowseFile,
                btnOk, btnCancel
            });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public string MapinfoDirectoryPath
        {
            // Reading trims the text, so a path of blanks comes back empty; writing keeps the text
            // exactly as given.
            get { return txtMapinfoDirectory.Text.Trim(); }
            set { txtMapinfoDirectory.Text = value; }
        }

        public string SpecialProfileFilePath
        {
            get { return txtSpecialProfileFile.Text.Trim(); }
            set { txtSpecialProfileFile.Text = value; }
        }

        private void OnBrowseDirectory(object sender, EventArgs e)
        {
            // The picker opens at the current text, and cancelling it leaves the text unchanged.
            using (var dialog = new FolderBrowserDialog { SelectedPath = MapinfoDirectoryPath })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    MapinfoDirectoryPath = dialog.SelectedPath;
                }
            }
        }

        private void OnBrowseFile(object sender, EventArgs e)
        {
            // CheckFileExists makes the picker refuse a name that does not exist, but text typed
            // straight into the box is not checked.
            using (var dialog = new OpenFileDialog { Filter = Resources.HE_MODEL + " (*.idbf;*.idbm)|*.idbf;*.idbm", CheckFileExists = true })
            {
                // The picker only starts at the typed file when that file exists; otherwise it
                // keeps its default folder.
                if (File.Exists(SpecialProfileFilePath))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(SpecialProfileFilePath);
                    dialog.FileName = Path.GetFileName(SpecialProfileFilePath);
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SpecialProfileFilePath = dialog.FileName;
                }
            }
        }
    }
}
