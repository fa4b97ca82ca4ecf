// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class RegelDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A control rule.</summary>
    public class RegelDO : ModellObjektDO
    {
        public int Prioritaet { get; set; }

        public string Inhalt { get; set; }

        public bool Aktiv { get; set; }
    }
}
