// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class WehrDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A weir.</summary>
    public class WehrDO : KanteDO
    {
        public EWehr Typ { get; set; }

        public double Ueberfallbeiwert { get; set; }

        public double Geometrie1 { get; set; }

        public double? Geometrie2 { get; set; }

        public bool Rueckschlagklappe { get; set; }

        public double Schwellenhoehe { get; set; }

        public double? Anfangsstellung { get; set; }

        public double? Verfahrgeschwindigkeit { get; set; }

        public bool Verfahrbar { get; set; }
    }
}
