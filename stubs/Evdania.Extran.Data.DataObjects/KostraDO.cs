// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class KostraDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A KOSTRA grid cell with its design rain heights.</summary>
    public class KostraDO : ModellObjektDO
    {
        public int? Zeile { get; set; }

        public int? Spalte { get; set; }

        public EKostraTyp Typ { get; set; }

        public EJahresabschnitt Jahresabschnitt { get; set; }

        public double? T1D12std { get; set; }

        public double? T1D15min { get; set; }

        public double? T1D24std { get; set; }

        public double? T1D48std { get; set; }

        public double? T1D60min { get; set; }

        public double? T1D72std { get; set; }

        public double? T100D12std { get; set; }

        public double? T100D15min { get; set; }

        public double? T100D24std { get; set; }

        public double? T100D48std { get; set; }

        public double? T100D60min { get; set; }

        public double? T100D72std { get; set; }
    }
}
