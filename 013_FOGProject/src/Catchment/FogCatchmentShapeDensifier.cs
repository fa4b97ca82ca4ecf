/*
 * Adds vertices to neighbouring catchment shapes where they meet a given geometry, so that
 * adjacent boundaries share the same vertices. It searches the area type's layer for features,
 * other than the excluded one, that intersect the geometry. AddCustomFiltering can narrow that
 * search further. For each feature found, every intersection vertex the feature lacks is inserted
 * by splitting the shape there. A row is written back only when at least one split happened.
 */
using System;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Catchment
{
    public class FogCatchmentShapeDensifier : IFogCatchmentShapeDensifier
    {
        public const string CATCHMENT_TYPE_FOG_FIELD_NAME = "CatchmentType";

        public IFogStructure Structure { get; set; }

        /// <summary>
        /// The feature whose OID equals excludingFeatureOid is left out by the where clause.
        /// Usually this is the feature that supplies the geometry.
        /// </summary>
        public virtual void AddExtraPointsToBoundaryCatchments(IFogRunoffSourceAreaType areaType, IGeometry geometry,
                                                               int excludingFeatureOid)
        {
            // With OID field OBJECTID and excludingFeatureOid 42, the where clause becomes
            // "OBJECTID<>42", and the spatial part keeps only features that intersect the
            // geometry.
            var spatialFilter = GdbUtils.CreateSpatialFilter(string.Empty,
                                                                  String.Format("{0}<>{1}", areaType.Element.Fields.OIDFieldName, excludingFeatureOid),
                                                                  geometry,
                                                                  areaType.Element.Fields.ShapeFieldName,
                                                                  esriSpatialRelEnum.esriSpatialRelIntersects);
            this.AddCustomFiltering(areaType, spatialFilter);

            using (var updateCursor = FOGCursor.MakeUpdateCursor(areaType.Element.ESRIFeatureClass, spatialFilter))
            {
                foreach (IFeature catchment in updateCursor.Features)
                {
                    // Shared boundary lines are tried first. If the shapes only overlap as areas,
                    // the 2-dimensional intersection is used instead, so overlapping areas still
                    // give points.
                    IGeometry actualNeighborhood = ((ITopologicalOperator) catchment.Shape).Intersect(geometry,
                                                                                                      esriGeometryDimension.esriGeometry1Dimension);
                    if (actualNeighborhood.IsEmpty)
                        actualNeighborhood = ((ITopologicalOperator) catchment.Shape).Intersect(geometry,
                                                                                                esriGeometryDimension.esriGeometry2Dimension);
                    if (!actualNeighborhood.IsEmpty)
                    {
                        // Polygons and polylines are both polycurves. Any other shape type is
                        // skipped.
                        var catchmentPolyline = catchment.Shape as IPolycurve;
                        if (catchmentPolyline != null)
                        {
                            var actualNeighborhoodPoints = (IPointCollection) actualNeighborhood;
                            bool changesMade = false;
                            for (int pointIndex = 0; pointIndex < actualNeighborhoodPoints.PointCount; ++pointIndex)
                            {
                                IPoint point = actualNeighborhoodPoints.Point[pointIndex];

                                bool canSplit = true;
                                var catchmentPoints = (IPointCollection) catchmentPolyline;
                                // A point is split only if no existing vertex equals it spatially,
                                // so repeated runs do not add duplicate vertices.
                                for (int count = 0; count < catchmentPoints.PointCount; ++count)
                                {
                                    if (((IRelationalOperator) catchmentPoints.Point[count]).Equals(point))
                                    {
                                        canSplit = false;
                                        break;
                                    }
                                }

                                if (canSplit)
                                {
                                    bool branchAdded;
                                    int newPartIndex, newSegmentIndex;
                                    // The split does not project the point onto the curve and does
                                    // not start a new part. It only inserts a vertex on an
                                    // existing segment.
                                    catchmentPolyline.SplitAtPoint(point, false, false, out branchAdded, out newPartIndex, out newSegmentIndex);
                                    // The out value reports whether a split happened. Any
                                    // successful split marks the feature for saving.
                                    changesMade |= branchAdded;
                                }
                            }

                            // Features with no new vertices are not written back, which avoids
                            // needless edits.
                            if (changesMade)
                            {
                                catchment.Shape = catchmentPolyline;
                                updateCursor.UpdateCurrent();
                            }
                        }
                    }
                }
            }

            CommonUtils.ReleaseComObject(spatialFilter);
        }

        /// <summary>
        /// Narrows the search to catchments of the same type when the catchment layer has a
        /// CatchmentType field. Rows with a null type still match.
        /// </summary>
        protected virtual void AddCustomFiltering(IFogRunoffSourceAreaType areaType, ISpatialFilter spatialFilter)
        {
            if (areaType.IsCatchment && areaType.Element.Fields.FindESRIIndex(CATCHMENT_TYPE_FOG_FIELD_NAME) > -1)
            {
                // For example, "OBJECTID<>42" with type 2 becomes "(OBJECTID<>42) AND (<type
                // field> IS NULL OR <type field>=2)", where the type field is the ESRI name that
                // the field maps to.
                spatialFilter.WhereClause = String.Format("({0}) AND ({1} IS NULL OR {1}={2})",
                                                          spatialFilter.WhereClause,
                                                          areaType.Element.Fields.FindESRIName(CATCHMENT_TYPE_FOG_FIELD_NAME),
                                                          areaType.CatchmentType);
            }
        }
    }
}
