// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class BauwerkVorgaengerNachfolgerDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Link of a structure (Bauwerk) to the structure that follows it downstream.</summary>
    public class BauwerkVorgaengerNachfolgerDO : BusinessEntity
    {
        public string Bauwerk { get; set; }

        public BauwerkDO BauwerkRef { get; set; }

        /// <summary>Name of the linked structure.</summary>
        public string BauwerkVorgaengerNachfolger { get; set; }

        public double Fliesszeit { get; set; }
    }
}
