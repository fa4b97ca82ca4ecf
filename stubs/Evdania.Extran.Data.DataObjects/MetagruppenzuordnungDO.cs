// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class MetagruppenzuordnungDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Assigns a group to a metagroup.</summary>
    public class MetagruppenzuordnungDO : ModellObjektDO
    {
        public string Metagruppe { get; set; }

        public string Gruppe { get; set; }

        public GruppeDO GruppeRef { get; set; }
    }
}
