// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class EinzeleinleiterDO).
using System.Linq;
using System.Collections.Generic;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// A single discharger. Its sewage inflow is either given (Zufluss) or, with population
    /// values, population times specific water use per day, in l/s.
    /// </summary>
    public class EinzeleinleiterDO : ModellObjektDO
    {
        private readonly List<StoffzuordnungDO> _stoffzuordnung = new List<StoffzuordnungDO>();

        public List<StoffzuordnungDO> Stoffzuordnung
        {
            get { return _stoffzuordnung; }
        }

        /// <summary>Given inflow in l/s.</summary>
        public double Zufluss { get; set; }

        public double Einwohner { get; set; }

        /// <summary>Specific water use in l per inhabitant and day.</summary>
        public double Wasserverbrauch { get; set; }

        public double SchmutzwasserZufluss { get; private set; }

        public void BerechneZuflussModell()
        {
            SchmutzwasserZufluss = Einwohner > 0 ? Einwohner * Wasserverbrauch / 86400.0 : Zufluss;
        }

        public double? XKoordinate { get; set; }

        public double? YKoordinate { get; set; }

        public EAbwasserArt Abwasserart { get; set; }

        public int? Abrechnungszeitraum { get; set; }

        public double? Abzug { get; set; }

        public double? Faktor { get; set; }

        public double? Fremdwasserzuschlag { get; set; }

        public double? Frischwasserverbrauch { get; set; }

        public string Hausnummer { get; set; }

        public EHerkunft Herkunft { get; set; }

        public string Rohr { get; set; }

        public RohrDO RohrRef { get; set; }

        public string Strasse { get; set; }

        public string Zeitmuster { get; set; }

        public double? Stundenmittel { get; set; }

        public double? ZuflussDirekt { get; set; }

        public double? ZuflussModell { get; set; }

        public bool ZuordnungGesperrt { get; set; }

        public string Messdaten { get; set; }

        /// <summary>The runoff values of the pipe the source discharges into.</summary>
        public HaltungHystemDO GetHaltungHystem() { return EvdaniaSystem?.GetEnum<HaltungHystemDO>(h => h.Name == Rohr).FirstOrDefault(); }
    }
}
