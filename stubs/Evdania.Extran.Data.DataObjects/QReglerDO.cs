// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class QReglerDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A flow controller between two manholes.</summary>
    public class QReglerDO : RohrDO
    {
        public double Maximum { get; set; }

        public double? MaxRueckfluss { get; set; }

        public double Aenderungsmass { get; set; }

        public bool MaxRueckflussWieDurchfluss { get; set; }
    }
}
