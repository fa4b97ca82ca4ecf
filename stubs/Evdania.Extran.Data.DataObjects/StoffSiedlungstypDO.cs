// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class StoffSiedlungstypDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A settlement type with its pollutant concentrations.</summary>
    public class StoffSiedlungstypDO : StoffzuordnungDO
    {

        public string Siedlungstyp { get; set; }

        public string Zeitmuster { get; set; }
    }
}
