// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class OffenesSonderprofilDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>An open channel cross section with its banks.</summary>
    public class OffenesSonderprofilDO : SonderprofilDO
    {
        public double? UebergangLinks { get; set; }

        public double? UebergangRechts { get; set; }

        public double? NLinks { get; set; }

        public double? NRechts { get; set; }

        public double? NKanal { get; set; }

        public bool Rauigkeitsansatz { get; set; }

        public double? NLinksAnzeige { get; set; }

        public double? NRechtsAnzeige { get; set; }

        public double? NKanalAnzeige { get; set; }
    }
}
