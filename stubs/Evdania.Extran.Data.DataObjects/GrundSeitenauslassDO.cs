// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class GrundSeitenauslassDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A bottom or side orifice.</summary>
    public class GrundSeitenauslassDO : KanteDO
    {
        public EGrundSeitenauslass Typ { get; set; }

        public double Auslassbeiwert { get; set; }

        public double HoeheUnterkante { get; set; }

        public bool Rueckschlagklappe { get; set; }

        public double? Oeffnungszeit { get; set; }

        public EProfiltypGS ProfiltypGS { get; set; }

        public double Geometrie1 { get; set; }

        public double? Geometrie2 { get; set; }
    }
}
