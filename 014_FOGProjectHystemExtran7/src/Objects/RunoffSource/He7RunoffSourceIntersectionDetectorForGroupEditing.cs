/*
 * Works out, for a group edit, which changed runoff sources intersect catchment features. A
 * spatial index over the catchment class answers the test for each source. Set CatchmentElement
 * first, then call Initialize once, before any IsIntersecting call. Initialize records the source
 * element, builds the index and fills an OID-to-result map from the stored shapes of the changed
 * objects.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal sealed class He7RunoffSourceIntersectionDetectorForGroupEditing
    {
        /// <summary>
        /// Spatial index over the catchment class. Its output spatial reference is the runoff
        /// source class's.
        /// </summary>
        private FogSpatialIndexQuery m_catchmentQuery;
        /// <summary>
        /// Holds entries only for OIDs of objects marked changed when Initialize ran.
        /// </summary>
        private IDictionary<int, bool> m_intersectingStatusByOid;

        /// <summary>
        /// Must be set before Initialize, because building the index reads its feature class.
        /// </summary>
        public IFogElement CatchmentElement { get; set; }

        public IFogElement RunoffSourceElement { get; private set; }

        public void Initialize(IFogElementGroupEditing groupDescription)
        {
            RunoffSourceElement = groupDescription.Element;
            // Order matters: the index needs RunoffSourceElement, and the map filled on the next
            // line queries the index.
            m_catchmentQuery = BuildSpatialIndex();
            m_intersectingStatusByOid = CreateIntersectionsMap(groupDescription);
        }

        private FogSpatialIndexQuery BuildSpatialIndex()
        {
            var requestedFeaturesExtent = CreateExtent();

            var queryWithMaxGeometryOnly = FogSpatialIndexQuery.CreateForEntireClass(
                CatchmentElement.ESRIFeatureClass,
                requestedArea: requestedFeaturesExtent);

            // Catchment shapes come back in the source class's reference, so they compare directly
            // with source feature shapes read from the cursor.
            queryWithMaxGeometryOnly.OutputSpatialReference = GdbUtils.GetSpatialReference(RunoffSourceElement.ESRIFeatureClass);

            return queryWithMaxGeometryOnly;
        }

        private IEnvelope CreateExtent()
        {
            IEnvelope extent = GetEnvelope(CatchmentElement);

            // The catchment extent is projected into the source reference before the union, so
            // both envelopes share coordinates.
            GeometryUtils.Project(extent, RunoffSourceElement.ESRIFeatureClass);

            IEnvelope extentSources = GetEnvelope(RunoffSourceElement);

            extent.Union(extentSources);

            return extent;
        }

        private static IEnvelope GetEnvelope(IFogElement element)
        {
            // Refreshes the stored class extent first, so features added or moved are inside it.
            GdbUtils.UpdateFeatureClassExtent(element.ESRIFeatureClass);

            return ((IGeoDataset)element.ESRIFeatureClass).Extent;
        }

        private IDictionary<int, bool> CreateIntersectionsMap(IFogElementGroupEditing groupDescription)
        {
            var resultsMap = new Dictionary<int, bool>();

            IFogElement fogElement = groupDescription.Element;

            var objectsAreChanged = groupDescription
                .Objects
                .Where(o => o.Changed)
                .Select(o => o.OID)
                .ToList();
           
            // With no changed objects the map stays empty and no cursor is opened.
            if(!objectsAreChanged.Any())
                return resultsMap;

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                string.Empty, 
                FogQueryConstructor.OidInList(fogElement, objectsAreChanged));

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(fogElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (IFeature sourceFeature in cursor.Features)
                {
                    // True when any catchment feature in the index intersects the stored shape of
                    // this source.
                    resultsMap[sourceFeature.OID] = m_catchmentQuery.HasIntersectingFeatureOids(sourceFeature.Shape);
                }
            }

            return resultsMap;
        }

        public bool IsIntersecting(IFogGroupEditedObject groupEditedObject)
        {
            // Only OIDs of changed objects have entries. Any other OID throws
            // KeyNotFoundException.
            return m_intersectingStatusByOid[groupEditedObject.OID];
        }
    }
}
