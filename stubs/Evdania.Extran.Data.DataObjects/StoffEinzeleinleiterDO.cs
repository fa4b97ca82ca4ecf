// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class StoffEinzeleinleiterDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A pollutant concentration of a point source.</summary>
    public class StoffEinzeleinleiterDO : StoffzuordnungDO
    {

        public string Zeitmuster { get; set; }

        public string Einzeleinleiter { get; set; }
    }
}
