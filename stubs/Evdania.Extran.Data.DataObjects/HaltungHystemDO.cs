// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class HaltungHystemDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Runoff values of one pipe reach.</summary>
    public class HaltungHystemDO : ModellObjektDO
    {
        public double csWert { get; set; }

        public double cwWert { get; set; }
    }
}
