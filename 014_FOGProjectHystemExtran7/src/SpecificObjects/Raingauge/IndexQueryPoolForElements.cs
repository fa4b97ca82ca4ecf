/*
 * Caches one spatial index query per element, each built lazily over the element's whole feature
 * class and optionally limited to a shared envelope. ClearIndexQueryCache and Dispose release
 * every cached query as a COM object and drop the dictionary, so the next lookup builds fresh
 * queries.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Raingauge
{
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Common.Utilities;
    using FOG.Interfaces;
    using System;
    using System.Collections.Generic;

    public class IndexQueryPoolForElements : IDisposable
    {
        /// <summary>
        /// Created on the first GetIndexQuery call and set back to null by ClearIndexQueryCache, so
        /// it is null both before first use and after clearing.
        /// </summary>
        private Dictionary<IFogElement, FogSpatialIndexQuery> m_indexedFeatures;
        /// <summary>
        /// Read only when an element's query is first built, so changing it affects cached elements
        /// only after the cache is cleared.
        /// </summary>
        public IEnvelope CommonDomain
        {
            get;
            set;
        }

        /// <summary>
        /// Repeated calls with the same element return the same cached query; the dictionary uses
        /// the element's own equality to match keys.
        /// </summary>
        public FogSpatialIndexQuery GetIndexQuery(IFogElement element)
        {
            if (m_indexedFeatures == null)
            {
                m_indexedFeatures = new Dictionary<IFogElement, FogSpatialIndexQuery>();
            }

            FogSpatialIndexQuery indexQuery;
            if (m_indexedFeatures.TryGetValue(element, out indexQuery) == false)
            {
                // A null CommonDomain passes no domain limit; otherwise the envelope copy is
                // projected into each element's feature class, whose spatial reference may differ
                // per element.
                IEnvelope qfDomain = CommonDomain == null ? null
                    : GeometryUtils.Project(GeometryUtils.CreateCopy(CommonDomain), element.ESRIFeatureClass);
                m_indexedFeatures[element] = indexQuery = FogSpatialIndexQuery.CreateForEntireClass(element.ESRIFeatureClass, new QueryFilterClass(), qfDomain);
            }
            return indexQuery;
        }

        /// <summary>
        /// Dispose calls this, and the null check makes repeated calls do nothing.
        /// </summary>
        public void ClearIndexQueryCache()
        {
            if (m_indexedFeatures != null)
            {
                foreach (var item in m_indexedFeatures)
                {
                    FOG.Common.CommonUtils.ReleaseComObject(item.Value);
                }
                m_indexedFeatures.Clear();
                m_indexedFeatures = null;
            }
        }

        public void Dispose()
        {
            this.ClearIndexQueryCache();
        }
    }
}
