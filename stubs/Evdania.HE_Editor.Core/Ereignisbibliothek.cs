// Stands in for the maker's library Evdania.HE_Editor.Core (class Ereignisbibliothek, the storm event library dialog).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// The storm event library: the user names a storm event and its period; the event goes into
    /// the model as a rain raster over the given centre (its files in a folder under the raster
    /// folder) together with a Hystem and an Extran parameter set of the same name and period.
    /// ImportFinished tells that the model holds the event, ImportAborted that the dialog closed
    /// without one.
    /// </summary>
    public class Ereignisbibliothek : Form
    {
        private readonly ComboBox _ereignis;
        private readonly DateTimePicker _beginn;
        private readonly DateTimePicker _ende;
        private ExtranSystem _system;
        private Coordinate _zentrum;
        private string _rasterVerzeichnis;
        private bool _importiert;

        public event EventHandler ImportAborted;

        public event EventHandler ImportFinished;

        public Ereignisbibliothek()
        {
            Text = "Ereignisbibliothek";
            Width = 420;
            Height = 200;
            _ereignis = new ComboBox { Dock = DockStyle.Top };
            _beginn = new DateTimePicker { Dock = DockStyle.Top, Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm" };
            _ende = new DateTimePicker { Dock = DockStyle.Top, Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm" };
            _ende.Value = _beginn.Value.AddHours(6);
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) =>
            {
                if (Uebernehmen())
                {
                    Close();
                }
            };
            Controls.Add(_ende);
            Controls.Add(_beginn);
            Controls.Add(_ereignis);
            Controls.Add(ok);
            FormClosed += (s, e) =>
            {
                if (!_importiert)
                {
                    ImportAborted?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        /// <summary>Opens the library on a model; the events named in the raster folder are offered.</summary>
        public void Import(ExtranSystem system, Coordinate zentrum, string rasterVerzeichnis)
        {
            _system = system;
            _zentrum = zentrum;
            _rasterVerzeichnis = rasterVerzeichnis;
            _ereignis.Items.Clear();
            if (Directory.Exists(rasterVerzeichnis))
            {
                _ereignis.Items.AddRange(Directory.GetDirectories(rasterVerzeichnis).Select(Path.GetFileName).Cast<object>().ToArray());
            }

            Show();
        }

        /// <summary>Writes the chosen event into the model; false while no name or no valid period is given.</summary>
        private bool Uebernehmen()
        {
            var name = (_ereignis.Text ?? string.Empty).Trim();
            if (name.Length == 0 || _ende.Value <= _beginn.Value || _system == null)
            {
                return false;
            }

            var verzeichnis = Path.Combine(_rasterVerzeichnis, name);
            Directory.CreateDirectory(verzeichnis);

            var raster = _system.GetByName<RegenrasterDO>(name) ?? _system.CreateEntity<RegenrasterDO>();
            raster.Name = name;
            raster.Verzeichnispfad = verzeichnis;
            raster.X_Koordinate = _zentrum?.X ?? 0.0;
            raster.Y_Koordinate = _zentrum?.Y ?? 0.0;
            raster.Beginn = _beginn.Value;
            raster.Ende = _ende.Value;

            var hystem = _system.GetByName<HystemParametersatzDO>(name) ?? _system.CreateEntity<HystemParametersatzDO>();
            hystem.Name = name;
            hystem.SimulationAnfang = _beginn.Value;
            hystem.SimulationEnde = _ende.Value;

            var extran = _system.GetByName<ExtranParametersatzDO>(name) ?? _system.CreateEntity<ExtranParametersatzDO>();
            extran.Name = name;
            extran.SimulationAnfang = _beginn.Value;
            extran.SimulationEnde = _ende.Value;

            _importiert = true;
            ImportFinished?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
