// Stands in for the maker's library Evdania.Extran.Simulation (form FrmUmwandlung).
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Converts measured data linearly: on OK every value becomes value * Faktor + Versatz (empty
    /// values stay empty) and the series is marked as changed.
    /// </summary>
    public class FrmUmwandlung : Form
    {
        private readonly NumericUpDown _faktor = new NumericUpDown { DecimalPlaces = 4, Minimum = -1000000, Maximum = 1000000, Value = 1, Left = 100, Top = 10 };
        private readonly NumericUpDown _versatz = new NumericUpDown { DecimalPlaces = 4, Minimum = -1000000, Maximum = 1000000, Value = 0, Left = 100, Top = 40 };

        public FrmUmwandlung()
        {
            Text = "Umwandlung";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(260, 110);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 90, Top = 75 };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Left = 170, Top = 75 };
            ok.Click += (s, e) => Umwandeln();
            Controls.AddRange(new Control[] { new Label { Text = "Faktor", Left = 10, Top = 12 }, _faktor, new Label { Text = "Versatz", Left = 10, Top = 42 }, _versatz, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public MessdatenDO Messdaten { get; set; }

        public decimal Faktor
        {
            get { return _faktor.Value; }
            set { _faktor.Value = value; }
        }

        public decimal Versatz
        {
            get { return _versatz.Value; }
            set { _versatz.Value = value; }
        }

        public void Umwandeln()
        {
            if (Messdaten == null || Messdaten.Datenreihe == null)
            {
                return;
            }
            foreach (var pair in Messdaten.Datenreihe)
            {
                if (pair.Value.HasValue)
                {
                    pair.Value = pair.Value.Value * (double)Faktor + (double)Versatz;
                }
            }
            Messdaten.SetModified();
            Messdaten.AktualisiereGrenzen();
        }
    }
}
