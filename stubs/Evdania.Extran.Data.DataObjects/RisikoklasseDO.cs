// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class RisikoklasseDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A risk class of flooding.</summary>
    public class RisikoklasseDO : ModellObjektDO
    {
        public double? UeberflutHaeufigkeit { get; set; }

        public double? UeberstauHaeufigkeit { get; set; }

        public string Auswirkung { get; set; }

        public string Ort { get; set; }

        public ERisikoklasse RisikoklasseTyp { get; set; }
    }
}
