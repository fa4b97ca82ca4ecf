// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class AuslassDO).
using System;
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>An outlet.</summary>
    public class AuslassDO : SchachtDO
    {
        public EAuslasstyp Typ { get; set; }

        public bool Rueckschlagklappe { get; set; }

        public double? KonstanterWasserspiegel { get; set; }

        public string Messdaten { get; set; }

        public List<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }

        public List<EvdaniaKeyValuePair<TimeSpan, double>> Zeitreihe { get; set; }
    }
}
