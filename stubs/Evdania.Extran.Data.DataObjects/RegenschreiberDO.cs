// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class RegenschreiberDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A rain gauge.</summary>
    public class RegenschreiberDO : ModellObjektDO
    {
        public string Station { get; set; }

        public double? XKoordinate { get; set; }

        public double? YKoordinate { get; set; }

        public double? ZKoordinate { get; set; }
    }
}
