// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class BauwerkKnotenDO).
using Evdania.Business.Framework;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Assigns a node to a structure.</summary>
    public class BauwerkKnotenDO : ModellObjektDO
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
