// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class SpeicherschachtDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A storage manhole (basin) with its level/area table.</summary>
    public class SpeicherschachtDO : SpeicherbauwerkDO
    {
        public ESpeicherschacht Typ { get; set; }

        public double? Exponent { get; set; }

        public double? Koeffizient { get; set; }

        public double? Konstante { get; set; }
    }
}
