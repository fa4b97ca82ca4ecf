// Stands in for the maker's library Evdania.Extran.Data.ExtranIO (classes ExtranIOManager and ExtranImport).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>Reads files into a system: model databases and rain files.</summary>
    public class ExtranIOManager
    {
        public ExtranIOManager()
        {
            Import = new ExtranImport(this);
        }

        /// <summary>The system the readers fill.</summary>
        public EvdaniaSystem ExtranSystem { get; set; }

        public ExtranImport Import { get; private set; }

        /// <summary>Starts an empty system for the readers.</summary>
        public void CreateExtranSystem()
        {
            ExtranSystem = new ExtranSystem();
        }
    }

    /// <summary>The readers of an ExtranIOManager. A reader gives an empty text on success, else the error.</summary>
    public class ExtranImport
    {
        private static readonly string[] DateFormats = { "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm", "dd.MM.yyyy", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss" };

        private readonly ExtranIOManager _manager;

        internal ExtranImport(ExtranIOManager manager)
        {
            _manager = manager;
        }

        /// <summary>Reads every object of the model database into the manager's system.</summary>
        public void Modelldatenbank(string path, object fortschritt, bool referenzenSetzen)
        {
            bool setReferences = _manager.ExtranSystem.SetReferences;
            _manager.ExtranSystem.SetReferences = referenzenSetzen;
            try
            {
                _manager.ExtranSystem.LoadModelDatabase(path);
            }
            finally
            {
                _manager.ExtranSystem.SetReferences = setReferences;
            }
        }

        /// <summary>
        /// Reads rain files with one value a line: a date and time, then the rain height [mm] of the
        /// interval ending then, separated by ';', tab or blanks. With updateRegenschreiber the
        /// series takes the file name (without extension) of the first file as its rain gauge.
        /// </summary>
        public string Regendateien(string[] dateien, RegenreiheDO reihe, bool updateRegenschreiber)
        {
            var fehler = new StringBuilder();
            foreach (string datei in dateien)
            {
                int zeile = 0;
                foreach (string line in File.ReadLines(datei))
                {
                    zeile++;
                    string text = line.Trim();
                    if (text.Length == 0 || text.StartsWith("#", StringComparison.Ordinal))
                    {
                        continue;
                    }
                    int trenner = text.LastIndexOfAny(new[] { ';', '\t', ' ' });
                    DateTime zeit;
                    double wert;
                    if (trenner <= 0
                        || !DateTime.TryParseExact(text.Substring(0, trenner).Trim().TrimEnd(';'), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out zeit)
                        || !double.TryParse(text.Substring(trenner + 1).Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out wert))
                    {
                        fehler.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}, Zeile {1}: unlesbar.", Path.GetFileName(datei), zeile));
                        continue;
                    }
                    Add(reihe, zeit, wert);
                }
            }
            Finish(reihe, dateien, updateRegenschreiber);
            return fehler.ToString();
        }

        /// <summary>
        /// Reads rain files in UVF: lines starting with '*' are comments, the line starting with
        /// '$' opens the header, whose three following lines (series, station, period) are skipped;
        /// then each line holds the time as yyMMddHHmm in its first ten characters and the value
        /// after it. With summenlinie the values are running sums and the series takes their
        /// differences.
        /// </summary>
        public string RegendateienUVF(RegenreiheDO reihe, string[] dateien, bool updateRegenschreiber, bool summenlinie)
        {
            var fehler = new StringBuilder();
            foreach (string datei in dateien)
            {
                string[] lines = File.ReadAllLines(datei);
                int i = 0;
                while (i < lines.Length && (lines[i].StartsWith("*", StringComparison.Ordinal) || lines[i].Trim().Length == 0))
                {
                    i++;
                }
                if (i < lines.Length && lines[i].StartsWith("$", StringComparison.Ordinal))
                {
                    i += 4;
                }
                double? vorher = null;
                for (; i < lines.Length; i++)
                {
                    string line = lines[i];
                    DateTime zeit;
                    double wert;
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    if (line.Length < 11
                        || !DateTime.TryParseExact(line.Substring(0, 10), "yyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out zeit)
                        || !double.TryParse(line.Substring(10).Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out wert))
                    {
                        fehler.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}, Zeile {1}: unlesbar.", Path.GetFileName(datei), i + 1));
                        continue;
                    }
                    double hoehe = summenlinie ? wert - (vorher ?? wert) : wert;
                    vorher = wert;
                    Add(reihe, zeit, hoehe);
                }
            }
            Finish(reihe, dateien, updateRegenschreiber);
            return fehler.ToString();
        }

        private static void Add(RegenreiheDO reihe, DateTime zeit, double wert)
        {
            if (reihe.Niederschlag == null)
            {
                reihe.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            }
            reihe.Niederschlag.Add(new EvdaniaKeyValuePair<DateTime, double?>(zeit, wert));
        }

        private static void Finish(RegenreiheDO reihe, string[] dateien, bool updateRegenschreiber)
        {
            if (reihe.Niederschlag != null && reihe.Niederschlag.Count > 0)
            {
                reihe.Niederschlag.Sort((a, b) => a.Key.CompareTo(b.Key));
                reihe.Regenbeginn = reihe.Niederschlag.First().Key;
                reihe.Regenende = reihe.Niederschlag.Last().Key;
            }
            if (updateRegenschreiber && dateien.Length > 0)
            {
                reihe.Regenschreiber = Path.GetFileNameWithoutExtension(dateien[0]);
            }
        }
    }
}
