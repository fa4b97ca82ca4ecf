// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class VerdunstungDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>An evaporation set.</summary>
    public class VerdunstungDO : ModellObjektDO
    {
        public bool VerdunstungBeiRegen { get; set; }

        public double Verdunstungshoehe { get; set; }

        public string Zeitmuster { get; set; }
    }
}
