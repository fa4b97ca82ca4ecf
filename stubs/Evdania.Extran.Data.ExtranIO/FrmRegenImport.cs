// Stands in for the maker's library Evdania.Extran.Data.ExtranIO (class FrmRegenImport).
using System.Windows.Forms;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Chooses the rain files to import (FilterIndex 1: rain files with date and value a line,
    /// 2: UVF), and whether the rain gauge is taken from the file and whether UVF values are
    /// running sums.
    /// </summary>
    public class FrmRegenImport : Form
    {
        private readonly CheckBox _regenschreiber = new CheckBox { Text = "Regenschreiber übernehmen", Dock = DockStyle.Top, AutoSize = true };
        private readonly CheckBox _summenlinie = new CheckBox { Text = "UVF-Werte sind Summenlinie", Dock = DockStyle.Top, AutoSize = true };
        private readonly OpenFileDialog _dateien = new OpenFileDialog { Multiselect = true, Filter = "Regendateien (*.txt;*.csv)|*.txt;*.csv|UVF-Dateien (*.uvf)|*.uvf" };

        public FrmRegenImport()
        {
            Text = "Regenimport";
            var waehlen = new Button { Text = "Dateien wählen ...", Dock = DockStyle.Bottom };
            waehlen.Click += (s, e) =>
            {
                if (_dateien.ShowDialog(this) == DialogResult.OK)
                {
                    DialogResult = DialogResult.OK;
                }
            };
            Controls.Add(_summenlinie);
            Controls.Add(_regenschreiber);
            Controls.Add(waehlen);
            Height = 150;
        }

        public string[] FileNames
        {
            get { return _dateien.FileNames; }
        }

        public int FilterIndex
        {
            get { return _dateien.FilterIndex; }
        }

        public bool UpdateRegenschreiber
        {
            get { return _regenschreiber.Checked; }
        }

        public bool Summenlinie
        {
            get { return _summenlinie.Checked; }
        }
    }
}
