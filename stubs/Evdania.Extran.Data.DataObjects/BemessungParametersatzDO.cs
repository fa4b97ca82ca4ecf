// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class BemessungParametersatzDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A design parameter set.</summary>
    public class BemessungParametersatzDO : ModellObjektDO
    {
        public string Anwendername { get; set; }

        public string Kommentar1 { get; set; }

        public string Kommentar2 { get; set; }

        public string ErgebnisAusgabedatei { get; set; }

        public string Haltungen { get; set; }

        public string ProfilListe { get; set; }

        public bool Standardprofile { get; set; }
    }
}
