/*
 * Collects the OIDs of the runoff source features that belong to one catchment feature. Candidates
 * come from a spatial index query on the source layer, using the catchment shape projected into
 * the source spatial reference. Each candidate is projected back into the catchment reference and
 * tested against CatchmentIndexedFeatures to see which catchments it overlaps. Ownership is then
 * settled by how many catchments match and by the geometry type. All four properties must be set
 * before CollectRunoffSourceOids is called.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Project.HystemExtran7;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    internal sealed class He7RunoffSourceIntersectingCatchmentLocator
    {
        public IUserCancelValidator CancelValidator { get; set; }
        public IHe7RunoffSourceAssignmentDataset SourceDataset { get; set; }
        public IFogElement CatchmentElement { get; set; }
        public FogSpatialIndexQuery CatchmentIndexedFeatures { get; set; }

        public List<int> CollectRunoffSourceOids(IFeature catchmentFeature, FogSpatialIndexQuery sourceFeaturesIndexQuery)
        {
            // The catchment shape is projected into the source layer's reference so the index
            // query compares like coordinates. ShapeCopy leaves the feature's own geometry
            // untouched.
            IGeometry catchmentGeometry =
                GeometryUtils.Project(catchmentFeature.ShapeCopy, SourceDataset.Element.ESRISpatialReference);
            var oids = new List<int>();
            using (FOGCursor sourceFeatureCursor =
                FOGCursor.MakeSearchCursor(sourceFeaturesIndexQuery.GetIntersectingFeatures(catchmentGeometry)))
            {
                foreach (IFeature sourceFeature in sourceFeatureCursor.Features)
                {
                    // Sources flagged as catchment-independent assignments are never collected
                    // here.
                    if (SourceDataset.IsCatchmentIndependentAssignment(sourceFeature))
                    {
                        CancelValidator.ValidateCanceled();
                        continue;
                    }

                    // Sources with no shape or an empty area are skipped, and no cancel check is
                    // made for them.
                    if (GeometryUtils.IsNullOrEmpty(sourceFeature.Shape) ||
                        GeometryUtils.IsEmptyArea(sourceFeature.Shape))
                    {
                        continue;
                    }

                    IGeometry sourceFeatureShapeForCatchment =
                        GeometryUtils.Project(sourceFeature.ShapeCopy, CatchmentElement.ESRISpatialReference);

                    // Returns every catchment the source overlaps. For example, a parcel lying
                    // over catchments 4 and 9 yields two OIDs and needs the tie-break below.
                    int[] intersectingCatchmentOids =
                        CatchmentIndexedFeatures.GetIntersectingFeatureOids(sourceFeatureShapeForCatchment);
                    // A null result is treated as no match, so the source is not collected.
                    if (intersectingCatchmentOids == null)
                    {
                        CancelValidator.ValidateCanceled();
                        continue;
                    }

                    // A single match is accepted, since the candidate was found by intersecting
                    // this catchment's shape. An empty array, or several matches for a shape that
                    // is neither a point nor a polygon, falls through every branch and is dropped.
                    if (intersectingCatchmentOids.Length == 1)
                    {
                        oids.Add(sourceFeature.OID);
                    }
                    else if ((intersectingCatchmentOids.Length > 1) &&
                             (sourceFeatureShapeForCatchment is IPoint))
                    {
                        // Point at edge of two, assume unclean data - unsure what nodes will have the boundary intersection
                        // but assume the catchment that it was created from owns the point
                        if (intersectingCatchmentOids[0] == catchmentFeature.OID)
                        {
                            oids.Add(sourceFeature.OID);
                        }
                    }
                    else if ((intersectingCatchmentOids.Length > 1) &&
                             ((sourceFeatureShapeForCatchment as IPolygon) != null))
                    {
                        int oid;
                        try
                        {
                            // The polygon goes to the catchment with the largest overlap. For
                            // example, 30 m² in catchment 4 and 70 m² in catchment 9 means only
                            // catchment 9's call collects it.
                            oid = ChooseCatchmentWithGreatestIntersection(sourceFeatureShapeForCatchment,
                                intersectingCatchmentOids);
                        }
                        catch (Exception ex)
                        {
                            // Wraps any failure with the source OID so the failing feature can be
                            // identified.
                            throw new Exception("Failed to find intersection of target area with oid=" + sourceFeature.OID, ex);
                        }

                        if (oid == catchmentFeature.OID)
                        {
                            oids.Add(sourceFeature.OID);
                        }
                    }
                    CancelValidator.ValidateCanceled();
                }
            }
            // Releases the projected catchment copy once the cursor has been disposed.
            CommonUtils.ReleaseComObject(catchmentGeometry);

            return oids;
        }
        
        /// <summary>
        /// Returns the OID of the catchment whose 2D intersection with the polygon has the largest
        /// absolute area, or -1 if no catchment gives a non-empty intersection. On a tie the
        /// earlier catchment is kept, because only a strictly greater area replaces it.
        /// </summary>
        private int ChooseCatchmentWithGreatestIntersection(IGeometry surfaceFeatureShapeForCatchment, int[] catchmentOids)
        {
            int selectedCatchmentOid = -1;
            using (FOGCursor catchmentCursor =
                FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureClass.GetFeatures(catchmentOids, true)))
            {
                // Starting from double.MinValue lets the first non-empty intersection win, even
                // one with zero area.
                double maxIntersectionArea = double.MinValue;
                var surfaceFeatureTopologicalOperator = (ITopologicalOperator)surfaceFeatureShapeForCatchment;
                foreach (IFeature catchmentFeature in catchmentCursor.Features)
                {
                    var catchmentShape = catchmentFeature.Shape as IPolygon;
                    // Catchments with no shape or an empty area are skipped.
                    if (GeometryUtils.IsNullOrEmpty(catchmentShape) ||
                        GeometryUtils.IsEmptyArea(catchmentShape))
                    {
                        continue;
                    }
                    // A shape that is not known to be simple is simplified on a copy. Intersect
                    // then works on a simple polygon and the stored catchment geometry is left
                    // unchanged.
                    if (!(((ITopologicalOperator)catchmentShape).IsKnownSimple))
                    {
                        catchmentShape = catchmentFeature.ShapeCopy as IPolygon;
                        catchmentShape = GeometryUtils.Simplify(catchmentShape);
                    }

                    // Only catchments that pass this area overlap test are intersected.
                    if (GeometryUtils.IsAreaReallyIntersectingArea(catchmentShape, (IPolygon)surfaceFeatureShapeForCatchment))
                    {
                        IGeometry intersection;
                        try
                        {
                            intersection = surfaceFeatureTopologicalOperator.Intersect(catchmentShape,
                                esriGeometryDimension.esriGeometry2Dimension);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(
                                string.Format(
                                    "Failed to find intersection of target area and catchment with oid={0}",
                                    catchmentFeature.OID), ex);
                        }
                        if (!intersection.IsEmpty)
                        {
                            // The absolute value makes a negatively signed area compare by its
                            // size.
                            double intersectionArea = Math.Abs(((IArea)intersection).Area);
                            if (intersectionArea > maxIntersectionArea)
                            {
                                maxIntersectionArea = intersectionArea;
                                selectedCatchmentOid = catchmentFeature.OID;
                            }
                        }
                    }
                }
            }
            return selectedCatchmentOid;
        }
    }
}
