/*
 * Finds small gaps inside the combined area of a gap rule's feature classes and records each one
 * as a topology error. Each class is unioned into one polygon, optionally limited to the current
 * extent, and a spatial index is built for each class. All polygons are projected into one common
 * spatial reference and merged. Holes left between the merged outer boundary and the features
 * become candidate gaps. Each gap is kept if its area falls in the reported range, and it is
 * tagged with the OIDs of intersecting features from every indexed class.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace FOG.Project.Topology.Validators
{
    public sealed class FogTopologyGapRuleValidator : FogTopologyRuleValidator
    {
        public FogTopologyGapRuleValidator(IQuickIntersectionClassConstructor intersectionConstructor)
            : base(intersectionConstructor)
        { }

        #region Methods

        #region Overrides of FogTopologyRuleValidator

        /// <summary>
        /// The rule is checked before base initialisation, so a missing or wrong rule type fails
        /// without any setup.
        /// </summary>
        public override void Validate()
        {
            var rule = Rule;
            if (rule == null)
            {
                throw new InvalidOperationException("Rule is not initialized");
            }

            if (!(rule is IFogTopologyGapRule))
            {
                throw new InvalidOperationException("Rule must be of IFogTopologyGapRule type");
            }

            Initialize();

            ValidateAreaNoGaps((IFogTopologyGapRule)rule);
        }

        #endregion

        void ValidateAreaNoGaps(IFogTopologyGapRule rule)
        {
            #region Sanity checks

            // The dialog is sized from the estimate, and the gap loop below steps it once per
            // candidate gap.
            ProgressDialog.Initialize(rule.Name, EstimateRequiredStepsCount());

            // Classes whose FeatureClass is null are dropped; if none remain, the null-class
            // exception helper is called.
            IFogTopologyFeatureClass[] validTopoFeatureClasses = rule.TopologyFeatureClasses
                .Where(topoFeatureClass => topoFeatureClass.FeatureClass != null)
                .ToArray();

            if (!validTopoFeatureClasses.Any())
            {
                ThrowNullFeatureClassesException(rule.Name);
            }

            Dictionary<IFogTopologyFeatureClass, FogSpatialIndexQuery> indexedFeatureClasses;
            IPolygon4 gapCheckRegion = JoinAllTopologyClassesIntoPolygon(
                validTopoFeatureClasses,
                out indexedFeatureClasses);

            // No merged area means nothing to check, so no errors are added and the index
            // dictionary is never read.
            if (GeometryUtils.IsNullOrEmpty(gapCheckRegion))
            {
                return; // early exit - nothing to check
            }

            // Geographic references measure in decimal degrees, and all others are treated as
            // metres.
            esriUnits areaUnit = esriUnits.esriMeters;
            if (gapCheckRegion.SpatialReference is IGeographicCoordinateSystem)
            {
                areaUnit = esriUnits.esriDecimalDegrees;
            }

            double lengthFactor = 1.0.ConvertUnit(esriUnits.esriMeters, areaUnit);
            // The rule's area is in square metres, so it is scaled by the squared length factor:
            // with metres the factor is 1 and an area of 5 stays 5; if one metre converted to
            // 0.00001 degrees, 5 would become 5e-10.
            double maximalTolerableGapArea = rule.Area * lengthFactor * lengthFactor;

            #endregion

            #region Detecting gaps and reporting errors

            // The exterior shell has no holes, so subtracting the merged region leaves only
            // enclosed holes; space outside the outer rings is never reported as a gap.
            IPolygon exteriorShell = GeometryUtils.GetPolygonExteriorShell(gapCheckRegion);
            exteriorShell.SnapToSpatialReference();

            // Exploding into single-part polygons makes each separate hole its own candidate and
            // its own error.
            var gaps = GeometryUtils.ExplodePolygonToSinglePartPolygons(
                    (IPolygon4)((ITopologicalOperator)exteriorShell).Difference(gapCheckRegion))
                .ToArray();

            for (int i = 0; i < gaps.Length; ++i)
            {
                ProgressDialog.Step();

                IPolygon gap = gaps[i];
                IPolygon errorShape = ConvertGapToErrorPolygon(gap, maximalTolerableGapArea);
                if (errorShape != null)
                {
                    var error = new FogTopologyError()
                    {
                        Rule = rule,
                        Shape = errorShape
                    }; // no need to shorten shape - intersect later

                    foreach (var pair in indexedFeatureClasses)
                    {
                        FogSpatialIndexQuery index = pair.Value;
                        IFogTopologyFeatureClass topoFeatureClass = pair.Key;

                        // Only classes whose index returns at least one intersecting OID are
                        // recorded on the error.
                        int[] intersectingOids = index.GetIntersectingFeatureOids(errorShape);
                        if (intersectingOids != null && intersectingOids.Length > 0)
                        {
                            error.AddInvolvedOidsOfClass(topoFeatureClass, intersectingOids);
                        }
                    }

                    Errors.Add(error);
                }
            }

            #endregion
        }

        /// <summary>
        /// A gap becomes an error only when its area is at least MinimumErrorArea, below maxArea
        /// and not empty. For example, with a maxArea of 10, a gap of 3 is reported and a gap of 12
        /// is not.
        /// </summary>
        IPolygon ConvertGapToErrorPolygon(IPolygon gap, double maxArea)
        {
            // The absolute value is taken so that a negative signed area still compares correctly
            // against both limits.
            double currentArea = Math.Abs(((IArea)gap).Area);
            if (currentArea >= maxArea)
            {
                return null;
            }

            if (gap.IsEmptyArea())
            {
                return null;
            }

            if (currentArea < MinimumErrorArea)
            {
                return null;
            }

            return gap;
        }

        IPolygon4 JoinAllTopologyClassesIntoPolygon(
            IFogTopologyFeatureClass[] validTopoFeatureClasses,
            out Dictionary<IFogTopologyFeatureClass, FogSpatialIndexQuery> indexedFeatureClasses)
        {
            IGeometryCollection allFeaturesProjected = null;
            indexedFeatureClasses = null;

            // common spatial reference
            if (validTopoFeatureClasses.Length == 0)
            {
                // With no classes, the out dictionary stays null and no region is returned.
                return null;
            }

            // The first non-null class spatial reference becomes the common reference for the bag
            // and the union.
            var commonSpatialReference = validTopoFeatureClasses
                .Select(c => c.FeatureClass.GetSpatialReference())
                .FirstOrDefault(s => s != null);

            foreach (IFogTopologyFeatureClass topoFeatureClass in validTopoFeatureClasses)
            {
                IFeatureClass featureClass = topoFeatureClass.FeatureClass;
                ProgressDialog.Message = FogTopologyFeatureClass.GetFeatureClassName(featureClass);

                ISpatialReference featureClassSpatialReference = featureClass.GetSpatialReference();

                IQueryFilter filter = null;
                // With a current extent, only shape fields of features intersecting that extent
                // (projected into the class's reference) are requested.
                if (!GeometryUtils.IsNullOrEmpty(CurrentExtent))
                {
                    var extent = (IEnvelope)CurrentExtent.CopyAndProject(featureClassSpatialReference); // extent projected to class sr

                    filter = new SpatialFilterClass()
                    {
                        Geometry = extent,
                        GeometryField = featureClass.ShapeFieldName,
                        SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects,
                        SubFields = featureClass.ShapeFieldName
                    };
                }

                // this index will be used to find involved features and push 
                // infomation about them to the identified error
                if (indexedFeatureClasses == null)
                {
                    // The dictionary is created on the first class, so any non-empty input returns
                    // a dictionary, even if every class yields no polygon.
                    indexedFeatureClasses = new Dictionary<IFogTopologyFeatureClass, FogSpatialIndexQuery>();
                }

                IPolygon polyFeaturesOfThisClass = featureClass.MakePolygonUnion(filter);
                if (!polyFeaturesOfThisClass.IsNullOrEmpty())
                {
                    // The guard keeps a class listed twice from adding a duplicate key, which
                    // would throw.
                    if (!indexedFeatureClasses.ContainsKey(topoFeatureClass))
                    {
                        IEnvelope searchEnvelope = polyFeaturesOfThisClass.Envelope.CreateCopy();
                        // The index envelope is 10% larger than the class polygon's envelope, so a
                        // 100 by 50 envelope becomes 110 by 55.
                        searchEnvelope.Expand(1.1, 1.1, true);

                        FogSpatialIndexQuery index = FogSpatialIndexQuery.CreateForEntireClass(featureClass, null, searchEnvelope);

                        indexedFeatureClasses.Add(topoFeatureClass, index);
                    }

                    if (allFeaturesProjected == null)
                    {
                        allFeaturesProjected = new GeometryBagClass() { SpatialReference = commonSpatialReference };
                    }

                    // Each class polygon is projected and snapped to the common reference before
                    // being bagged, so the union works in one reference.
                    polyFeaturesOfThisClass = (IPolygon)polyFeaturesOfThisClass.CopyAndProject(commonSpatialReference);
                    polyFeaturesOfThisClass.SnapToSpatialReference();

                    allFeaturesProjected.AddGeometry(polyFeaturesOfThisClass,
                        ref GeometryUtils.Missing, ref GeometryUtils.Missing);
                }
            }

            if (allFeaturesProjected == null)
            {
                // Every class polygon was null or empty, so there is no region to check.
                return null;
            }

            var expandedGapCheckPolygon = new PolygonClass() { SpatialReference = commonSpatialReference };
            // The bag is unioned into one polygon whose holes become the candidate gaps.
            expandedGapCheckPolygon.ConstructUnion(allFeaturesProjected as IEnumGeometry);

            expandedGapCheckPolygon.SnapToSpatialReference();

            return expandedGapCheckPolygon;
        }

        #endregion
    }
}
