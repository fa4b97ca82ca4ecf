// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class BauwerkKanteDO).
using Evdania.Business.Framework;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Assigns a link to a structure.</summary>
    public class BauwerkKanteDO : ModellObjektDO
    {
        public string Knoten { get; set; }

        public bool Bilanz { get; set; }

        public string Kante { get; set; }

        public EKategorieBauwerk Kategorie { get; set; }

        public string BauwerkVorgaengerNachfolger { get; set; }

        public double Fliesszeit { get; set; }

        public string Bauwerk { get; set; }

        public BauwerkDO BauwerkRef { get; set; }
    }
}
