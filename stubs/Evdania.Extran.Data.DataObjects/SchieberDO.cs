// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class SchieberDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A valve.</summary>
    public class SchieberDO : KanteDO
    {
        public EProfiltypGS ProfiltypSchieber { get; set; }

        public double? Geometrie2MM { get; set; }

        public double? Anfangsstellung { get; set; }

        public double? MaximaleHubhoehe { get; set; }

        public double? Auslassbeiwert { get; set; }

        public double? Verfahrgeschwindigkeit { get; set; }
    }
}
