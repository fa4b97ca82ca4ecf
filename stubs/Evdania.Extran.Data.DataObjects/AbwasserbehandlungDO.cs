// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class AbwasserbehandlungDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A treatment of one pollutant at a node.</summary>
    public class AbwasserbehandlungDO : ModellObjektDO
    {
        public string Knoten { get; set; }

        public string Stoff { get; set; }

        public EAbwasserbehandlungTyp Typ { get; set; }

        public string Ausdruck { get; set; }

        /// <summary>Names the treatment after its node and pollutant.</summary>
        public void SetName(string knoten, string stoff)
        {
            Name = knoten + "_" + stoff;
        }
    }
}
