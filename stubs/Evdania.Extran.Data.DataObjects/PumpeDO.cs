// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class PumpeDO).
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A pump with its switch levels and output tables.</summary>
    public class PumpeDO : KanteDO
    {
        public EPumpentyp Typ { get; set; }

        public string Steuerschacht { get; set; }

        public double? Einschalthoehe { get; set; }

        public double? Ausschalthoehe { get; set; }

        public bool Anfangsstatus { get; set; }

        public List<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }

        public List<EvdaniaKeyValuePair<double, double>> TabelleRunter { get; set; }

        /// <summary>Sorts the output table by level.</summary>
        public void PruefePumpeTabelle()
        {
            Tabelle?.Sort((a, b) => a.Key.CompareTo(b.Key));
        }
    }
}
