// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class VersickerungselementDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A soakaway element.</summary>
    public class VersickerungselementDO : SpeicherbauwerkDO
    {
        public EVersickerungselement Typ { get; set; }

        public double? Laenge { get; set; }

        public double? Breite { get; set; }

        public double? Hoehe { get; set; }

        public double? Speicherkoeffizient { get; set; }

        public int? Durchmesser { get; set; }

        public double HydrLeitfaehigkeit { get; set; }
    }
}
