// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class ProfilListeDO).
using System.Collections.Generic;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A list of standard profile diameters used in design.</summary>
    public class ProfilListeDO : ModellObjektDO
    {
        public List<int> DurchmesserKreis { get; set; }

        public List<int> DurchmesserEi { get; set; }

        public List<int> DurchmesserMaul { get; set; }
    }
}
