// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class KnotenDO).
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A node of the network (manhole, storage, outlet).</summary>
    public class KnotenDO : ElementDO
    {
        public double? XKoordinate { get; set; }

        public double? YKoordinate { get; set; }

        public string Strasse { get; set; }

        public double Sohlhoehe { get; set; }

        public double Gelaendehoehe { get; set; }

        public bool Sonderschacht { get; set; }

        public bool Behandlung { get; set; }

        public bool Kopplung2D { get; set; }

        public double Schluckvermoegen { get; set; }

        public double Deckelhoehe { get; set; }

        public double? Oberflaeche { get; set; }

        public double? Ueberstauflaeche { get; set; }

        public EKanalart Kanalart { get; set; }

        public bool DruckdichterDeckel { get; set; }

        public int Durchmesser { get; set; }

        /// <summary>The links whose upper or lower node this node is.</summary>
        public List<KanteDO> GetKanten()
        {
            return EvdaniaSystem == null ? new List<KanteDO>() : EvdaniaSystem.GetEnum<KanteDO>(k => k.SchachtOben == Name || k.SchachtUnten == Name);
        }
    }
}
