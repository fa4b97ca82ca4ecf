// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class HReglerDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A level controller between two manholes.</summary>
    public class HReglerDO : RohrDO
    {
        public double Maximum { get; set; }

        public double Aenderungsmass { get; set; }
    }
}
