// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class SchachtDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A manhole.</summary>
    public class SchachtDO : KnotenDO
    {

    }
}
