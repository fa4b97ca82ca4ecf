// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class EinzugsgebietDO).
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Catchment of a structure: its areas, outer catchments and network elements are its ListRefs.</summary>
    public class EinzugsgebietDO : BusinessEntity
    {
        public List<FlaecheDO> GetFlaechenListe()
        {
            return ListRefs.OfType<FlaecheDO>().ToList();
        }

        public List<T> GetList<T>() where T : BusinessEntity
        {
            return ListRefs.OfType<T>().ToList();
        }

        /// <summary>The network elements of the catchment (pipes, nodes), without its areas.</summary>
        public List<BusinessEntity> GetElementListe()
        {
            return ListRefs.Where(e => !(e is FlaecheDO) && !(e is AussengebietDO)).ToList();
        }
    }
}
