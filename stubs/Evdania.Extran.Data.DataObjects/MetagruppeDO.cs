// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class MetagruppeDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A metagroup: a group of groups with a throttle limit.</summary>
    public class MetagruppeDO : ModellObjektDO
    {
        /// <summary>Keeps the name of the metagroup's group equal to the metagroup's own name.</summary>
        public void UpdateGruppeName()
        {
            if (Gruppe != null) Gruppe.Name = Name;
        }

        public GruppeDO Gruppe { get; set; }

        public double Drosselleistung { get; set; }

        public double MinDrosselleistung { get; set; }

        public double AngeschlFlaeche { get; set; }

        public double? MaxAbflussspende { get; set; }
    }
}
