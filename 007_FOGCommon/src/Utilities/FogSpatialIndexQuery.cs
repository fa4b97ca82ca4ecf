/*
 * Keeps an in-memory list of feature shapes with their bounding boxes and answers intersection
 * queries against it. The static Create methods build a filter with MakeFilter, open a search
 * cursor over the class or the layer's selection, and pass each feature through Add. Add projects
 * the shape into the output spatial reference and stores its bounds, while AddFrom merges further
 * features without repeating object ids. Queries go through FindIntersecting, which brings the
 * query geometry into the same reference, skips features whose bounds cannot touch it and tests
 * the rest exactly. Setting OutputSpatialReference rebuilds the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Common.Utilities
{
    /// <summary>
    /// Reads the shapes of a feature class (all features, or a layer's selection, narrowed by a
    /// filter and a requested area) once, and then answers which of them intersect a geometry
    /// without querying the data source again.
    /// </summary>
    public sealed class FogSpatialIndexQuery : IDisposable
    {
        /// <summary>
        /// One stored feature; its four bounds come from the shape's envelope after projection, so
        /// the box test in FindIntersecting compares values in the output reference.
        /// </summary>
        private sealed class IndexedFeature
        {
            public int Oid;
            public IGeometry Shape;
            public double XMin, YMin, XMax, YMax;
        }

        private readonly IFeatureClass m_featureClass;
        private List<IndexedFeature> m_features = new List<IndexedFeature>();
        /// <summary>
        /// Starts as the class's own reference; Add projects every shape into whatever this holds
        /// at that moment.
        /// </summary>
        private ISpatialReference m_outputSpatialReference;

        private FogSpatialIndexQuery(IFeatureClass featureClass)
        {
            m_featureClass = featureClass;
            m_outputSpatialReference = ((IGeoDataset)featureClass).SpatialReference;
        }

        #region Creation

        /// <summary>
        /// Indexes the features of the class the filter finds (all without filter) that lie in
        /// the requested area (anywhere without area).
        /// </summary>
        public static FogSpatialIndexQuery CreateForEntireClass(IFeatureClass featureClass, IQueryFilter filter = null,
                                                                IEnvelope requestedArea = null)
        {
            var query = new FogSpatialIndexQuery(featureClass);
            // The cursor is disposed here, since Read, unlike AddFrom, does not dispose its
            // cursor.
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, MakeFilter(featureClass, filter, requestedArea), false))
            {
                query.Read(cursor);
            }
            return query;
        }

        public static FogSpatialIndexQuery CreateForEntireClass(IFeatureLayer featureLayer, IQueryFilter filter = null,
                                                                IEnvelope requestedArea = null)
        {
            return CreateForEntireClass(featureLayer.FeatureClass, filter, requestedArea);
        }

        /// <summary>
        /// Indexes the selected features of the layer, narrowed like
        /// <see cref="CreateForEntireClass(IFeatureClass,IQueryFilter,IEnvelope)"/>.
        /// </summary>
        public static FogSpatialIndexQuery CreateForSelection(IFeatureLayer featureLayer, IQueryFilter filter = null,
                                                              IEnvelope requestedArea = null)
        {
            var query = new FogSpatialIndexQuery(featureLayer.FeatureClass);
            using (var cursor = FOGCursor.MakeSearchCursor(featureLayer, MakeFilter(featureLayer.FeatureClass, filter, requestedArea),
                                                           false, FOG.Interfaces.CursorOptions.Selected))
            {
                query.Read(cursor);
            }
            return query;
        }

        /// <summary>
        /// Indexes the features the filter finds and, in addition, all features in the extent.
        /// </summary>
        public static FogSpatialIndexQuery CreateForEntireClassWithAdditionalQueryExtent(IFeatureClass featureClass,
                                                                                         IQueryFilter filter, IEnvelope additionalQueryExtent)
        {
            // The base query ignores the extent; features in the extent are then added without the
            // where clause. For example, a filter finding ids 1 and 2 and an extent holding 2 and
            // 3 gives 1, 2 and 3, with 2 stored once.
            var query = CreateForEntireClass(featureClass, filter);
            if (additionalQueryExtent != null)
            {
                query.AddFrom(FOGCursor.MakeSearchCursor(featureClass, MakeFilter(featureClass, null, additionalQueryExtent), false));
            }
            return query;
        }

        /// <summary>
        /// Indexes the selected features the filter finds and, in addition, all features of the
        /// class in the extent.
        /// </summary>
        public static FogSpatialIndexQuery CreateForSelectionsWithAdditionalQueryExtent(IFeatureLayer featureLayer,
                                                                                        IQueryFilter filter, IEnvelope additionalQueryExtent)
        {
            var query = CreateForSelection(featureLayer, filter);
            if (additionalQueryExtent != null)
            {
                query.AddFrom(FOGCursor.MakeSearchCursor(featureLayer.FeatureClass,
                                                         MakeFilter(featureLayer.FeatureClass, null, additionalQueryExtent), false));
            }
            return query;
        }

        private static IQueryFilter MakeFilter(IFeatureClass featureClass, IQueryFilter filter, IEnvelope requestedArea)
        {
            // Only the where clause of the given filter is used; no other setting on it is carried
            // over.
            string whereClause = filter == null ? string.Empty : filter.WhereClause;
            // A missing or empty area means no spatial limit, so a plain query filter is returned.
            if (requestedArea == null || requestedArea.IsEmpty)
            {
                return GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            }
            return GdbUtils.CreateSpatialFilter(string.Empty, whereClause, requestedArea, featureClass.ShapeFieldName,
                                                esriSpatialRelEnum.esriSpatialRelIntersects);
        }

        private void Read(FOGCursor cursor)
        {
            foreach (var feature in cursor.Features)
            {
                Add(feature.OID, feature.ShapeCopy);
            }
        }

        private void AddFrom(FOGCursor cursor)
        {
            using (cursor)
            {
                // Ids already stored are skipped, so a feature found by both the first query and
                // the extent appears once.
                var known = new HashSet<int>(m_features.Select(f => f.Oid));
                foreach (var feature in cursor.Features)
                {
                    if (known.Add(feature.OID))
                    {
                        Add(feature.OID, feature.ShapeCopy);
                    }
                }
            }
        }

        private void Add(int oid, IGeometry shape)
        {
            // Features without a shape are never stored, so no query can find them.
            if (shape == null || shape.IsEmpty)
            {
                return;
            }
            GeometryUtils.Project(shape, m_outputSpatialReference);
            var envelope = shape.Envelope;
            m_features.Add(new IndexedFeature
            {
                Oid = oid,
                Shape = shape,
                XMin = envelope.XMin,
                YMin = envelope.YMin,
                XMax = envelope.XMax,
                YMax = envelope.YMax
            });
        }

        #endregion

        /// <summary>
        /// Spatial reference the query geometries come in; the indexed shapes are projected into
        /// it when it is set.
        /// </summary>
        public ISpatialReference OutputSpatialReference
        {
            get { return m_outputSpatialReference; }
            // Each stored shape is passed through Add again, which projects it into the new
            // reference and recomputes its bounds; the list is swapped first because Add appends
            // to m_features.
            set
            {
                m_outputSpatialReference = value;
                var features = m_features;
                m_features = new List<IndexedFeature>();
                foreach (var feature in features)
                {
                    Add(feature.Oid, feature.Shape);
                }
            }
        }

        /// <summary>
        /// Object ids of the indexed features that intersect the geometry, in reading order.
        /// </summary>
        public int[] GetIntersectingFeatureOids(IGeometry geometry)
        {
            return FindIntersecting(geometry).Select(f => f.Oid).ToArray();
        }

        public bool HasIntersectingFeatureOids(IGeometry geometry)
        {
            return FindIntersecting(geometry).Any();
        }

        /// <summary>
        /// The indexed features that intersect the geometry, read anew from the class.
        /// </summary>
        public IFeatureCursor GetIntersectingFeatures(IGeometry geometry)
        {
            // Object ids come from the index, but the features are fetched from the class again,
            // so their shapes are as stored in the data source rather than the projected copies.
            return m_featureClass.GetFeatures(GetIntersectingFeatureOids(geometry), false);
        }

        /// <summary>
        /// Lazy, so HasIntersectingFeatureOids stops at the first hit; a full enumeration checks
        /// every stored feature in reading order.
        /// </summary>
        private IEnumerable<IndexedFeature> FindIntersecting(IGeometry geometry)
        {
            if (geometry == null || geometry.IsEmpty)
            {
                yield break;
            }
            IGeometry queryGeometry = geometry;
            // The query geometry is projected only when both references are known and their
            // factory codes differ; two references with the same code are taken as equal.
            if (m_outputSpatialReference != null && geometry.SpatialReference != null
                && geometry.SpatialReference.FactoryCode != m_outputSpatialReference.FactoryCode)
            {
                queryGeometry = GeometryUtils.CopyAndProject(geometry, m_outputSpatialReference);
            }
            var envelope = queryGeometry.Envelope;
            var relationalOperator = (IRelationalOperator)queryGeometry;
            foreach (var feature in m_features)
            {
                // Strict comparisons keep boxes that only share an edge: a feature with XMax 10
                // still passes an envelope with XMin 10 and goes on to the exact test.
                if (feature.XMax < envelope.XMin || feature.XMin > envelope.XMax
                    || feature.YMax < envelope.YMin || feature.YMin > envelope.YMax)
                {
                    continue;
                }
                // Not disjoint means any contact, touching boundaries included.
                if (!relationalOperator.Disjoint(feature.Shape))
                {
                    yield return feature;
                }
            }
        }

        /// <summary>
        /// Only the list is cleared; the feature class is not released, and later queries return
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            m_features.Clear();
        }
    }
}
