// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class DrosselDO).
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A throttle with its level/flow table.</summary>
    public class DrosselDO : KanteDO
    {
        public EDrossel Typ { get; set; }

        public double Sohlabstand { get; set; }

        public bool Rueckschlagklappe { get; set; }

        public double? Exponent { get; set; }

        public double? Koeffizient { get; set; }

        public bool TypWasserstand { get; set; }

        public List<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }
    }
}
