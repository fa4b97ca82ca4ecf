// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class BauwerkStoffTwKonzentrationDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Dry weather pollutant concentration of a structure.</summary>
    public class BauwerkStoffTwKonzentrationDO : ModellObjektDO
    {
        public string Bauwerk { get; set; }
    }
}
