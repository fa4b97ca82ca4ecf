/*
 * Caches the names of the manhole, basin, soakaway and outlet entities in the native model, one
 * set per type, each filled by its own Cache method. A set stays null until its method runs, so
 * calling the matching Contains method first throws a NullReferenceException.
 */
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Cache
{
    internal class He7NativeManholesCache : He7NativeImportCache
    {
        public He7NativeManholesCache(IHe7NativeObjectModel objectModel) 
            : base(objectModel) 
        { 
        }

        public HashSet<string> DatabaseManholeIds { get; private set; }
        public HashSet<string> DatabaseBasinIds { get; private set; }
        public HashSet<string> DatabaseSoakawayIds { get; private set; }
        public HashSet<string> DatabaseOutletIds { get; private set; }

        public bool ContainsManhole(string id)
        {
            return DatabaseManholeIds.Contains(id);
        }

        public bool ContainsBasin(string id)
        {
            return DatabaseBasinIds.Contains(id);
        }

        public bool ContainsSoakaway(string id)
        {
            return DatabaseSoakawayIds.Contains(id);
        }

        public bool ContainsOutlet(string id)
        {
            return DatabaseOutletIds.Contains(id);
        }

        /// <summary>
        /// Needs manholes, basins and outlets to be cached; soakaways are not checked. An ID found
        /// among both manholes and basins gives false, while one found only among manholes gives
        /// true.
        /// </summary>
        public bool IsPureManhole(string id)
        {
            return ContainsManhole(id) && !ContainsBasin(id) && !ContainsOutlet(id);
        }

        public void CacheManholes()
        {
            DatabaseManholeIds = Model.GetAllIds<SchachtDO>();
        }

        public void CacheBasins()
        {
            DatabaseBasinIds = Model.GetAllIds<SpeicherschachtDO>();
        }

        public void CacheSoakaways()
        {
            DatabaseSoakawayIds = Model.GetAllIds<VersickerungselementDO>();
        }

        public void CacheOutlets()
        {
            DatabaseOutletIds = Model.GetAllIds<AuslassDO>();
        }
    }
}
