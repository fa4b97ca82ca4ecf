/*
 * Holds sets of the IDs already stored in the geodatabase for the basin, soakaway, outlet and
 * manhole elements of a FOG structure. Each Cache method fills one set through the base class's
 * CacheElementIdsIntoSet, using the element fetched from Structure by name. Until that method
 * runs, its set is empty and the matching Is method returns false. CacheAllManholeNetworkSubdomain
 * fills all four sets in one call.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Cache
{
    public class He7ManholeGeodatabaseCache : FogGeodatabaseCache
    {
        private readonly HashSet<string> m_basinIds = new HashSet<string>();
        private readonly HashSet<string> m_soakawayIds = new HashSet<string>();
        private readonly HashSet<string> m_outletIds = new HashSet<string>();
        private readonly HashSet<string> m_manholeIds = new HashSet<string>();

        public He7ManholeGeodatabaseCache(IFogStructure structure) : base(structure)
        {
        }

        public bool IsBasinManhole(string id)
        {
            return m_basinIds.Contains(id);
        }

        public bool IsSoakawayManhole(string id)
        {
            return m_soakawayIds.Contains(id);
        }

        public bool IsOutletManhole(string id)
        {
            return m_outletIds.Contains(id);
        }

        public bool IsManhole(string id)
        {
            return m_manholeIds.Contains(id);
        }

        /// <summary>
        /// These properties hand out the live sets, so callers that add or remove IDs change what
        /// the Is methods report.
        /// </summary>
        public HashSet<string> ExistingBasinIds
        {
            get { return m_basinIds; }
        }

        public HashSet<string> ExistingOutletIds
        {
            get { return m_outletIds; }
        }

        public HashSet<string> ExistingManholeIds
        {
            get { return m_manholeIds; }
        }

        /// <summary>
        /// The order of these calls does not matter, since each call writes only its own set.
        /// </summary>
        public void CacheAllManholeNetworkSubdomain()
        {
            CacheBasins();
            CacheSoakaways();
            CacheOutlets();
            CacheManholes();
        }

        public void CacheBasins()
        {
            CacheElementIdsIntoSet(Structure["Basin"], m_basinIds);
        }

        public void CacheSoakaways()
        {
            CacheElementIdsIntoSet(Structure["Soakaway"], m_soakawayIds);
        }

        public void CacheOutlets()
        {
            CacheElementIdsIntoSet(Structure["Outlet"], m_outletIds);
        }

        public void CacheManholes()
        {
            CacheElementIdsIntoSet(Structure["Manhole"], m_manholeIds);
        }
    }
}
