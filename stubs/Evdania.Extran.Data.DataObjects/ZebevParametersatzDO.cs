// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class ZebevParametersatzDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>The pipe design parameter set.</summary>
    public class ZebevParametersatzDO : ModellObjektDO
    {
        public string SeriensimulationAusgabedatei { get; set; }

        public double? Regenspende { get; set; }

        public double Bemessungshaeufigkeit { get; set; }

        public double? MinRegendauer { get; set; }

        public bool Abminderung { get; set; }

        public bool Gleichung18 { get; set; }

        public bool Neubemessung { get; set; }

        public int? Mindestdurchmesser { get; set; }

        public double? Auslastungsgrad { get; set; }

        public bool Standardprofile { get; set; }

        public EOrientierung Orientierung { get; set; }

        public bool Kostra { get; set; }

        public string KostraDatensatz { get; set; }

        public double MinSpitzenabflussbeiwert { get; set; }

        public double Bebauungsanteil { get; set; }

        public EKanalart System { get; set; }

        public string ProfilListe { get; set; }

        public bool Bildschirmausgabe { get; set; }

        public string ErgebnisAusgabedatei { get; set; }

        public string Anwendername { get; set; }

        public string Kommentar1 { get; set; }

        public string Kommentar2 { get; set; }

        public string Gruppe { get; set; }
    }
}
