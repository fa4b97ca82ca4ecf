/*
 * Keeps a registry of precomputed intersection feature classes keyed by pairs of elements, and
 * reads the intersection shapes for one object id out of them. AddIntersections builds attribute
 * indexes on the class's two id fields and stores the class under both orderings of the pair.
 * GetIntersections then finds the class for a pair, either to return it or to query it for one
 * oid. The geometry query filters on the first id field, projects each non-empty shape into
 * OutputSpatialReference, and returns an empty list when no class is registered for the pair.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.Catchment
{
    public class FogOidBasedIntersectionAdvisorWithPrecalculation
    {
        /// <summary>
        /// One repository per advisor, so registrations last as long as this instance and are seen
        /// by every later lookup.
        /// </summary>
        private readonly IntersectionRepository m_intersectionRepository = new IntersectionRepository();
        public IFogStructure Structure { get; set; }
        /// <summary>
        /// Target reference for every shape returned by the oid-based lookup, so it is set before
        /// that lookup is called.
        /// </summary>
        public ISpatialReference OutputSpatialReference { get; set; }

        public void AddIntersections(IntersectionFeatureClass intersectionClass,
                                          IFogElement element1, IFogElement element2)
        {
            m_intersectionRepository.AddIntersections(intersectionClass, element1, element2);
            
        }

        public IntersectionFeatureClass GetIntersections(IFogElement element1, IFogElement element2)
        {
            return m_intersectionRepository.GetIntersections(element1, element2);
        }

        /// <summary>
        /// oid1 is always matched against OidFieldNameInIntersection1, whatever order the elements
        /// are passed in, because both orderings resolve to the same registered class.
        /// </summary>
        public IEnumerable<IGeometry> GetIntersections(IFogElement element1, int oid1, IFogElement element2)
        {
            var result = new List<IGeometry>();

            var intersectionClass = m_intersectionRepository.GetIntersections(element1, element2);
            IFeatureClass fc = intersectionClass == null ? null : intersectionClass.FeatureClass;
            // A pair with no registered class, or a class without a feature class, yields an empty
            // list rather than an error.
            if (fc == null)
            {
                return result;
            }
            // A registered class whose first id field is absent from the table throws instead of
            // returning nothing.
            if (fc.FindField(intersectionClass.OidFieldNameInIntersection1) < 0)
            {
                throw new System.Exception(@"Fields are not found");
            }
            // Only the OID, the shape and the filter field are requested from the cursor.
            var fields = new List<string>();
            fields.Add(fc.OIDFieldName);
            fields.Add(fc.ShapeFieldName);
            fields.Add(intersectionClass.OidFieldNameInIntersection1);
            // The id is formatted as a bare integer; for example, a field named SRC_OID and oid1
            // 42 give "SRC_OID= 42".
            string where = string.Format("{0}= {1}", intersectionClass.OidFieldNameInIntersection1, oid1);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(fields.ToArray()), @where);
            using (var cursor = FOGCursor.MakeSearchCursor(fc, queryFilter, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    // Features with a null or empty shape are skipped and do not appear in the
                    // result.
                    if (feature.Shape != null && !feature.Shape.IsEmpty)
                    {
                        // ShapeCopy hands projection a clone, so the feature's own shape object is
                        // not the one passed in.
                        var geometry = GeometryUtils.Project(feature.ShapeCopy, OutputSpatialReference);
                        result.Add(geometry);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// One stored intersection table: the feature class plus the two field names that carry
        /// object ids, one for each side of the pair.
        /// </summary>
        public class IntersectionFeatureClass
        {
            public IFeatureClass FeatureClass { get; set; }
            public string OidFieldNameInIntersection1 { get; set; }
            public string OidFieldNameInIntersection2 { get; set; }
                
        }

        /// <summary>
        /// Two-level map in which the outer key is one element and the inner key is the other; each
        /// pair is stored both ways round.
        /// </summary>
        private class IntersectionRepository
        {
            private readonly Dictionary<IFogElement,
                              Dictionary<IFogElement, IntersectionFeatureClass>>
                              m_intersectionClasses
                              = new Dictionary<IFogElement,
                                  Dictionary<IFogElement, IntersectionFeatureClass>>();

            public void AddIntersections(IntersectionFeatureClass intersectionClass,
                                              IFogElement element1, IFogElement element2)
            {
                // Inner maps are created for both elements first, so the two assignments at the
                // end cannot fail on a missing key.
                if (!m_intersectionClasses.ContainsKey(element1))
                {
                    m_intersectionClasses[element1]
                        = new Dictionary<IFogElement, IntersectionFeatureClass>();
                }

                if (!m_intersectionClasses.ContainsKey(element2))
                {
                    m_intersectionClasses[element2]
                        = new Dictionary<IFogElement, IntersectionFeatureClass>();
                }

                string fieldName1 = intersectionClass.OidFieldNameInIntersection1;
                string fieldName2 = intersectionClass.OidFieldNameInIntersection2;
                // Equal names send the second index to name plus "_1"; for example "OID" and "OID"
                // index "OID" and "OID_1". Only the local name changes; the stored class keeps its
                // own names.
                if (fieldName2 == fieldName1)
                {
                    fieldName2 += "_1";
                }
                // Indexes are built before registration, so if index creation throws, the pair
                // stays unregistered, though its empty inner maps may already exist.
                GdbUtils.AddIndexToFeatureClass(intersectionClass.FeatureClass,
                    "Indx_" + fieldName1, fieldName1);
                GdbUtils.AddIndexToFeatureClass(intersectionClass.FeatureClass,
                    "Indx_" + fieldName2, fieldName2);

                // Storing both orderings lets lookups ignore argument order; registering the same
                // pair again replaces the earlier class for both orderings.
                m_intersectionClasses[element1][element2] = intersectionClass;
                m_intersectionClasses[element2][element1] = intersectionClass;
            }

            /// <summary>
            /// Returns null when either the first element or the pair is unknown.
            /// </summary>
            public IntersectionFeatureClass GetIntersections(IFogElement element1, IFogElement element2)
            {
                Dictionary<IFogElement, IntersectionFeatureClass> elementDict = null;
                if (!m_intersectionClasses.TryGetValue(element1, out elementDict))
                {
                    return null;
                }
                IntersectionFeatureClass classDict = null;
                if (!elementDict.TryGetValue(element2, out classDict))
                {
                    return null;
                }

                return classDict;
            }
        }
    }
}
