// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class SchachtDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A manhole.</summary>
    public class SchachtDO : KnotenDO, ISchachtLangzeitExt
    {
        public string SchachtLangzeitExt_Risikoklasse { get; set; }

        public double? SchachtLangzeitExt_ZulUeberstauvolumen { get; set; }

        public double? SchachtLangzeitExt_Bezugsniveau { get; set; }

        public double? SchachtLangzeitExt_Bagatellgrenze { get; set; }

        public double? SchachtLangzeitExt_ZulUeberflutungshaeufigkeit { get; set; }

        public double? SchachtLangzeitExt_ZulUeberstauhaeufigkeit { get; set; }
    }
}
