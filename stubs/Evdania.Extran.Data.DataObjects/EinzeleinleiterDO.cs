// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class EinzeleinleiterDO).
using System;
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
        private readonly List<StoffEinzeleinleiterDO> _stoffzuordnung = new List<StoffEinzeleinleiterDO>();

        public List<StoffEinzeleinleiterDO> Stoffzuordnung
        {
            get { return _stoffzuordnung; }
        }

        /// <summary>Given inflow in l/s.</summary>
        public double Zufluss { get; set; }

        public double? Einwohner { get; set; }

        /// <summary>Specific water use in l per inhabitant and day.</summary>
        public double? Wasserverbrauch { get; set; }

        public double SchmutzwasserZufluss { get; private set; }

        public void BerechneZuflussModell()
        {
            SchmutzwasserZufluss = Einwohner > 0 ? Einwohner.Value * Wasserverbrauch.GetValueOrDefault() / 86400.0 : Zufluss;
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
        public HaltungHystemDO GetHaltungHystem()
        {
            return EvdaniaSystem?.GetEnum<HaltungHystemDO>(h => h.Name == Rohr).FirstOrDefault();
        }

        /// <summary>
        /// The inflow [l/s] of a fresh water consumption [m³] over an accounting period [days], less
        /// the deduction [m³] that does not reach the sewer; never below 0.
        /// </summary>
        public static double BerechneFrischwasserverbrauchZufluss(double frischwasserverbrauch, double abrechnungszeitraum, double abzug)
        {
            if (abrechnungszeitraum <= 0)
            {
                return 0.0;
            }
            return Math.Max(0.0, frischwasserverbrauch - abzug) * 1000.0 / (abrechnungszeitraum * 86400.0);
        }

        /// <summary>
        /// Gives the source one pollutant assignment per pollutant of the model, at the pollutant's
        /// dry weather concentration; with nurFehlende the existing assignments stay and only the
        /// missing pollutants are added.
        /// </summary>
        public void ResetStoffgroesse(bool nurFehlende, List<StoffgroesseDO> stoffgroessen)
        {
            StoffzuordnungReset.Reset(this, Stoffzuordnung, nurFehlende, stoffgroessen, z => z.Einzeleinleiter = Name, () => new StoffEinzeleinleiterDO());
        }
    }
}
