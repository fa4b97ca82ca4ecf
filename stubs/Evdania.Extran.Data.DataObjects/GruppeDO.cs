// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class GruppeDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A group of model elements.</summary>
    public class GruppeDO : ModellObjektDO
    {
        public int AnzahlElems { get; set; }

        public bool IstMetagruppe { get; set; }

        public bool Metagruppe { get; set; }

        /// <summary>Takes the metagroup flag from the model: a group is a metagroup when a metagroup carries its name.</summary>
        public void SyncMetagruppe()
        {
            IstMetagruppe = Metagruppe = EvdaniaSystem != null && EvdaniaSystem.GetEnum<MetagruppeDO>(m => m.Gruppe == this).Count > 0;
        }

        /// <summary>Counts the group's assignments into AnzahlElems.</summary>
        public void GetRepositoryInfo(object repository, object progress, bool forceRecalculation = false)
        {
            AnzahlElems = EvdaniaSystem == null ? 0 : EvdaniaSystem.GetEnum<GruppenzuordnungDO>(z => z.Gruppe == Name).Count;
        }
    }
}
