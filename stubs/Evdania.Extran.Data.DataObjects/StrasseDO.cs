// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class StrasseDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A street.</summary>
    public class StrasseDO : ModellObjektDO
    {
        public string Kuerzel { get; set; }
    }
}
