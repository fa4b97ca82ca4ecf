// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class Extran2DParametersatzDO).
using System;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>The 2D simulation parameter set.</summary>
    public class Extran2DParametersatzDO : ModellObjektDO
    {
        public string ModelName { get; set; }

        public string RainSeriesFileName { get; set; }

        public string ResultName { get; set; }

        public string ExtranParametersatz { get; set; }

        public DateTime SimulationAnfang { get; set; }

        public DateTime BerichtAnfang { get; set; }

        public DateTime BerichtEnde { get; set; }

        public double Mindestwasserstand { get; set; }

        public bool Starte2DSpaeter { get; set; }

        public bool Zeitschrittausgabe { get; set; }

        public bool AusgabeGeschw { get; set; }

        public bool ZeitschrittausgabeGeschw { get; set; }

        public TimeSpan Ausgabezeitschritt { get; set; }

        public bool RelativeHoehenAnAuslaessen { get; set; }
    }
}
