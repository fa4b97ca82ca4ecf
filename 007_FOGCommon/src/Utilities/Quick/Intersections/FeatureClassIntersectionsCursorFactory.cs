using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;
using FOG.Common.Utilities.Quick.Geoprocessing;

namespace FOG.Common.Utilities.Quick.Intersections
{
    /// <summary>
    /// Helper class for intersections, which manages the lookup index of
    /// all Container/inner class oid combinations for faster queries.
    /// </summary>
    public class FeatureClassIntersectionsCursorFactory
    {
        private readonly IFeatureClass m_intersectionFeatureClass;

        private Dictionary<int, List<int>> m_intersectionIndex = new Dictionary<int, List<int>>();

        /// <summary>
        /// The constructor, when used to create a new instance of this class.
        /// </summary>
        public FeatureClassIntersectionsCursorFactory(IFeatureClass intersectionFeatureClass)
        {
            if (intersectionFeatureClass == null)
            {
                throw new ArgumentNullException("intersectionFeatureClass");
            }

            m_intersectionFeatureClass = intersectionFeatureClass;
        }

        /// <summary>
        /// Duplicate pairs are kept, so the same id can then appear twice in the cursor.
        /// </summary>
        public void Add(int containerOid, int innerOid)
        {
            List<int> innerOids;
            if (!m_intersectionIndex.TryGetValue(containerOid, out innerOids))
            {
                m_intersectionIndex[containerOid] = innerOids = new List<int>();
            }

            innerOids.Add(innerOid);
        }

        public IFeatureCursor GetIntersectionsForContainerClass(int containerOid)
        {
            List<int> innerOids;
            if (!m_intersectionIndex.TryGetValue(containerOid, out innerOids))
            {
                // A container with no entries yields an empty cursor instead of null.
                return ToFeatureCursor(null);
            }

            return ToFeatureCursor(innerOids.ToArray());
        }

        private IFeatureCursor ToFeatureCursor(int[] oids)
        {
            if (oids == null || oids.Length == 0)
            {
                // we need "no rows" but it is not possible to use null
                oids = new[] {-1};
            }

            // The cursor is recycling, so features read from it are reused and must be copied to
            // be kept.
            return m_intersectionFeatureClass.GetFeatures(oids, true);
        }
    }
}
