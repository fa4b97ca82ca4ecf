/*
 * Base for rule validators; a subclass implements Validate. Initialize creates a fresh error
 * collection, supplies a no-op progress bar when none was given, and derives the minimum error
 * area from the spatial tolerances of the rule's feature classes. RingToPolygon turns a ring and
 * its interior rings into a simplified polygon. EstimateRequiredStepsCount counts the features in
 * the rule's classes, optionally limited to CurrentExtent, for sizing progress.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;
using FOG.Project.Topology.Rules;
using System;
using System.Linq;

namespace FOG.Project.Topology.Validators
{
    public abstract class FogTopologyRuleValidator: IFogTopologyRuleValidator
    {
        public const int MAX_FEATURE_COUNT_IN_DEMO_MODE = 25;

        /// <summary>
        /// Fallback used when there is no rule or the rule has no classes.
        /// </summary>
        private const double MINIMUM_ERROR_AREA = 0.0001;

        public IEnvelope CurrentExtent { get; set; }

        public IFogTopologyRule Rule { get; set; }

        protected double MinimumErrorArea { get; set; }

        public IFogProgressBar ProgressDialog { get; set; }

        public IFogTopologyErrors Errors { get; private set; }

        public IQuickIntersectionClassConstructor IntersectionConstructor { get; private set; }

        protected FogTopologyRuleValidator(IQuickIntersectionClassConstructor intersectionConstructor)
        {
            IntersectionConstructor = intersectionConstructor;
        }

        public abstract void Validate();

        /// <summary>
        /// Replaces Errors on every call, so errors from an earlier run are not carried over.
        /// </summary>
        protected void Initialize()
        {
            Errors = new FogTopologyErrors();

            if (ProgressDialog == null)
            {
                ProgressDialog = new DummyProgressBar();
            }

            InitializeMinimumErrorArea();
        }

        /// <summary>
        /// Takes the largest XY tolerance across the rule's classes, multiplies it by ten and
        /// squares it. A tolerance of 0.001 gives (10 × 0.001)² = 0.0001, and a tolerance of 0.01
        /// gives 0.01.
        /// </summary>
        private void InitializeMinimumErrorArea()
        {
            MinimumErrorArea = MINIMUM_ERROR_AREA;

            if (Rule == null || !Rule.TopologyFeatureClasses.Any())
            {
                return;
            }

            double maxPointWeed = double.MinValue;

            foreach (IFogTopologyFeatureClass topologyFeatureClass in Rule.TopologyFeatureClasses)
            {
                double xyTolerance = ((ISpatialReferenceTolerance) ((IGeoDataset) topologyFeatureClass.FeatureClass).SpatialReference).XYTolerance;
                maxPointWeed = Math.Max(maxPointWeed, xyTolerance);
            }

            // Leaves the fallback in place when no tolerance raised the starting value.
            if (maxPointWeed <= double.MinValue)
            {
                return;
            }

            MinimumErrorArea = Math.Pow((10 * maxPointWeed), 2);
        }

        protected static void ThrowNullFeatureClassesException(string ruleName)
        {
            throw new ArgumentException(string.Format(Resources.TOPOLOGY_NOT_SET_FEATURE_CLASSES_ERROR, ruleName));
        }

        /// <summary>
        /// Interior geometries that are not rings are skipped. The outer ring is taken through
        /// CreateCopy, snapped, and reversed when not exterior, then the polygon is built,
        /// simplified and indexed. A null outer ring yields an empty polygon carrying only the
        /// spatial reference.
        /// </summary>
        protected static IPolygon RingToPolygon(IRing ring, IGeometryCollection interiorRingCollection, ISpatialReference spatialReference)
        {
            var interiors = new List<IRing>();

            for (int i = 0; i < interiorRingCollection.GeometryCount; i++)
            {
                var interiorRing = interiorRingCollection.Geometry[i] as IRing;

                if (interiorRing != null)
                {
                    interiorRing.SnapToSpatialReference();
                    interiors.Add(interiorRing);
                }
            }

            if (ring != null)
            {
                ring = GeometryUtils.CreateCopy(ring);
                ring.SnapToSpatialReference();

                if (!ring.IsExterior)
                {
                    ring.ReverseOrientation();
                }

                var polygon = GeometryUtils.CreatePolygon(ring, interiors.ToArray());
                polygon.SpatialReference = spatialReference;
                GeometryUtils.Simplify(polygon);
                GeometryUtils.BuildSpatialIndex(polygon);
                return polygon;
            }

            return new Polygon { SpatialReference = spatialReference };
        }

        public int EstimateRequiredStepsCount()
        {
            IFogTopologyRule topologyRule = Rule;

            var count = 0;

            // Entries that are null or have no feature class add nothing to the count.
            foreach (IFogTopologyFeatureClass topologyFeatureClass in topologyRule.TopologyFeatureClasses)
            {
                if (topologyFeatureClass != null && topologyFeatureClass.FeatureClass != null)
                {
                    IFeatureClass featureClass = topologyFeatureClass.FeatureClass;
                    ISpatialFilter filter = null;

                    // With an extent, a copy of it is projected into each class's spatial
                    // reference, and only intersecting features are counted, reading the shape
                    // and, if present, the OID field. Without an extent a null filter is passed.
                    if (!GeometryUtils.IsNullOrEmpty(CurrentExtent))
                    {
                        ISpatialReference sr = GdbUtils.GetSpatialReference(featureClass);
                        IGeometry extent = GeometryUtils.CreateCopy(CurrentExtent);
                        GeometryUtils.Project(extent, sr);

                        string subFields = featureClass.ShapeFieldName;

                        if (featureClass.HasOID)
                        {
                            subFields = subFields + "," + featureClass.OIDFieldName;
                        }
                        filter = GdbUtils.CreateSpatialFilter(subFields,
                                                              string.Empty,
                                                              extent,
                                                              featureClass.ShapeFieldName,
                                                              esriSpatialRelEnum.esriSpatialRelIntersects);
                    }

                    count += GdbUtils.GetFeatureCount(featureClass, filter);
                }
            }

            return count;
        }
    }
}
