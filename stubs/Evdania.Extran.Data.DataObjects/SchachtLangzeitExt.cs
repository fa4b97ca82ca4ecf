// Stands in for the maker's library Evdania.Extran.Data.DataObjects (interface ISchachtLangzeitExt and class SchachtLangzeitExt).
namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>The long-term evaluation values of a manhole.</summary>
    public interface ISchachtLangzeitExt
    {
        string SchachtLangzeitExt_Risikoklasse { get; set; }

        double? SchachtLangzeitExt_ZulUeberstauvolumen { get; set; }

        double? SchachtLangzeitExt_Bezugsniveau { get; set; }

        double? SchachtLangzeitExt_Bagatellgrenze { get; set; }

        /// <summary>Allowed flooding frequency [1/a].</summary>
        double? SchachtLangzeitExt_ZulUeberflutungshaeufigkeit { get; set; }

        /// <summary>Allowed overflow frequency [1/a].</summary>
        double? SchachtLangzeitExt_ZulUeberstauhaeufigkeit { get; set; }
    }

    /// <summary>
    /// The recommended frequencies by building class (DWA-A 118 for overflow, DIN EN 752 for
    /// flooding): rural areas once in 2 / 10 years, residential areas once in 3 / 20 years, city
    /// centres and commercial areas once in 5 / 30 years, underground facilities once in 10 / 50
    /// years.
    /// </summary>
    public static class SchachtLangzeitExt
    {
        /// <summary>The allowed overflow frequency [1/a] of the class; the default for other classes.</summary>
        public static double GetAHA_ZulUeberstauhaeufigkeit(EBebauungsklasse klasse, double vorgabe)
        {
            switch (klasse)
            {
                case EBebauungsklasse.BKL_LLAND:
                    return 1.0 / 2.0;
                case EBebauungsklasse.BKL_WOHN:
                    return 1.0 / 3.0;
                case EBebauungsklasse.BKL_KERN:
                    return 1.0 / 5.0;
                case EBebauungsklasse.BKL_TUNNEL:
                    return 1.0 / 10.0;
                default:
                    return vorgabe;
            }
        }

        /// <summary>The allowed flooding frequency [1/a] of the class; the default for other classes.</summary>
        public static double GetAHA_ZulUeberflutungshaeufigkeit(EBebauungsklasse klasse, double vorgabe)
        {
            switch (klasse)
            {
                case EBebauungsklasse.BKL_LLAND:
                    return 1.0 / 10.0;
                case EBebauungsklasse.BKL_WOHN:
                    return 1.0 / 20.0;
                case EBebauungsklasse.BKL_KERN:
                    return 1.0 / 30.0;
                case EBebauungsklasse.BKL_TUNNEL:
                    return 1.0 / 50.0;
                default:
                    return vorgabe;
            }
        }
    }
}
