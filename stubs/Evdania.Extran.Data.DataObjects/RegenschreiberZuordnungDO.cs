// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class RegenschreiberZuordnungDO).
using System;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Assigns a rain series to a rain gauge within a runoff parameter set.</summary>
    public class RegenschreiberZuordnungDO : ModellObjektDO
    {
        public string HystemParametersatz { get; set; }

        public string Regenschreiber { get; set; }

        public string Regenreihe { get; set; }

        public DateTime RegenBeginn { get; set; }

        public DateTime RegenEnde { get; set; }

        public double Vorregen { get; set; }
    }
}
