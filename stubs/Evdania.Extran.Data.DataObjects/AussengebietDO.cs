// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class AussengebietDO).
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Outer (natural) catchment; Tabelle holds curve number and area pairs.</summary>
    public class AussengebietDO : BusinessEntity
    {
        private readonly List<EvdaniaKeyValuePair<double, double>> _tabelle = new List<EvdaniaKeyValuePair<double, double>>();

        public double? XKoordinate { get; set; }

        public double? YKoordinate { get; set; }

        public double FliessLaenge { get; set; }

        public double HoeheOben { get; set; }

        public double HoeheUnten { get; set; }

        public double BasisZufluss { get; set; }

        public List<EvdaniaKeyValuePair<double, double>> Tabelle
        {
            get { return _tabelle; }
        }
    }
}
