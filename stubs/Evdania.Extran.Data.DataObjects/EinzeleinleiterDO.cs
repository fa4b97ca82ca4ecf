// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class EinzeleinleiterDO).
using System.Collections.Generic;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// A single discharger. Its sewage inflow is either given (Zufluss) or, with population
    /// values, population times specific water use per day, in l/s.
    /// </summary>
    public class EinzeleinleiterDO : BusinessEntity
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
    }
}
