// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class OtterKoenigerEreignisDO).
using System;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>One event of a design-rain series.</summary>
    public class OtterKoenigerEreignisDO : ModellObjektDO
    {
        public double? Wiederkehrzeit { get; set; }

        public DateTime Beginn { get; set; }

        public bool? Berechnen { get; set; }

        public TimeSpan Dauer { get; set; }

        public bool? ErgebnisVorhanden { get; set; }

        public int Nr { get; set; }

        public double? Regensumme { get; set; }

        public int Dauerstufe { get; set; }

        public string Regenreihe { get; set; }

        public string EinzelRegel { get; set; }

        public string OtterKoenigerParametersatz { get; set; }
    }
}
