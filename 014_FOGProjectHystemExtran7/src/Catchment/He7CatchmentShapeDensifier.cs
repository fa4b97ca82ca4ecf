using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    /// Extends catchment shapes with intersection points of neighboring features.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IFogCatchmentShapeDensifier" />
    public class He7CatchmentShapeDensifier : IFogCatchmentShapeDensifier
    {
        /// <summary>
        /// Gets or sets the structure of reference.
        /// </summary>
        /// <value>The structure.</value>
        public IFogStructure Structure { get; set; }

        #region Protected Methods
        /// <summary>
        /// Gets the compatible (with provided type) area types.
        /// </summary>
        /// <param name="currentlySelectedAreaType">The specified area type.</param>
        /// <returns>Enumeration of compatible area types.</returns>
        protected IEnumerable<IFogRunoffSourceAreaType> GetCompatibleAreaTypes(
            IFogRunoffSourceAreaType currentlySelectedAreaType)
        {
            // An area type may belong to several groups; all their members are returned, so a type
            // can be yielded more than once and the same features processed again.
            return Structure.RunoffAreaTypes.Where(
                (currentGroup) => currentGroup.Contains(currentlySelectedAreaType))
                .SelectMany(currentGroup => currentGroup,
                (currentGroup, areaType) => areaType);
        }
        #endregion

        #region IFogCatchmentShapeDensifier Members

        /// <summary>
        /// Performs the function for polygon densification basing on adjacent flexible surfaces.
        /// </summary>
        /// <param name="areaType">Currently viewed polygon file.</param>
        /// <param name="geometry">The geometry to check intersections with.</param>
        /// <param name="excludingFeatureOid">The OID value of feature to exclude from enumeration.</param>
        public void AddExtraPointsToBoundaryCatchments(IFogRunoffSourceAreaType areaType,
            IGeometry geometry, int excludingFeatureOid)
        {
            // The passed area type is included in its own groups, so features of the same type are
            // densified too.
            IEnumerable<IFogRunoffSourceAreaType> compatibleAreaTypes = GetCompatibleAreaTypes(areaType);

            foreach (IFogRunoffSourceAreaType compatibleType in compatibleAreaTypes)
            {
                ISpatialFilter spatialFilter = GdbUtils.CreateSpatialFilter(
                    string.Empty, string.Empty, geometry,
                    compatibleType.Element.Fields.ShapeFieldName,
                    esriSpatialRelEnum.esriSpatialRelTouches);

                // Only for the same type is the edited feature itself excluded; compatible types
                // of another type get no OID filter.
                if (areaType == compatibleType)
                {
                    // For example, an OID field named OBJECTID and an OID of 42 give the clause
                    // "(OBJECTID<>42)".
                    spatialFilter.WhereClause = string.Format("({0}<>{1})", compatibleType.Element.Fields.OIDFieldName,
                        excludingFeatureOid);
                }

                AddExtraBoundaryPointsToAreasOfType(geometry, compatibleType, spatialFilter);

                // The filter is released after each type because a new one is built on every pass.
                CommonUtils.ReleaseComObject(spatialFilter);
            }
        }

        /// <summary>
        /// Adds the extra boundary points to areas.
        /// </summary>
        /// <param name="geometry">The geometry to get points from.</param>
        /// <param name="checkedAreaType">Area type to operate with.</param>
        /// <param name="spatialFilter">Pregenerated spatial filter for commutation.</param>
        public void AddExtraBoundaryPointsToAreasOfType(IGeometry geometry,
            IFogRunoffSourceAreaType checkedAreaType, ISpatialFilter spatialFilter)
        {

            using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(
                checkedAreaType.Element.ESRIFeatureClass, spatialFilter))
            {
                foreach (IFeature currentFeature in updateCursor.Features)
                {
                    // The test uses the stored shape, while the edit below works on ShapeCopy so
                    // the feature is not changed before the edit is written.
                    IGeometry requiredBoundaryPoints =
                        LocateBoundaryPoints(currentFeature.Shape, geometry);

                    if (!requiredBoundaryPoints.IsEmpty)
                    {
                        IPolycurve currentCurve = currentFeature.ShapeCopy as IPolycurve;
                        bool curveIsUpdated = TryExtraBoundaryPointsToArea(
                            currentCurve, requiredBoundaryPoints as IPointCollection);

                        if (curveIsUpdated)
                        {
                            // A split can only be reported for a non-null curve, so this guard is
                            // meant never to fire.
                            if (currentCurve == null)
                                throw new Exception("Can't accept null curve if splitting happened");

                            // Snapping and simplifying are done before storing so the new vertices
                            // fit the spatial reference and the polygon stays topologically valid.
                            currentCurve.SnapToSpatialReference();
                            currentCurve = GeometryUtils.Simplify(currentCurve, true);

                            currentFeature.Shape = currentCurve;
                            // Each changed feature is written through the update cursor as it is
                            // visited.
                            updateCursor.UpdateCurrent();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the points where specified geometry is adjacent to surrounding area.
        /// </summary>
        /// <param name="geometryToTest">The polygon to test.</param>
        /// <param name="externalGeometry">The catchment boundary.</param>
        /// <returns>Geometry with boundary points.</returns>
        public IGeometry LocateBoundaryPoints(IGeometry geometryToTest, IGeometry externalGeometry)
        {
            // Point intersections are tried first; where shapes share only segments the point
            // result is empty, so the line intersection is used and its vertices become the
            // boundary points.
            IGeometry resultingGeometry = (geometryToTest as ITopologicalOperator)
                .Intersect(externalGeometry, esriGeometryDimension.esriGeometry0Dimension);

            if (resultingGeometry.IsEmpty)
            {
                resultingGeometry = (geometryToTest as ITopologicalOperator)
                    .Intersect(externalGeometry, esriGeometryDimension.esriGeometry1Dimension);
            }

            return resultingGeometry;
        }

        /// <summary>
        /// Puts additional vertex to polygon basing on specified boundary points.
        /// </summary>
        /// <param name="areaToUpdate">The area to update.</param>
        /// <param name="requiredBoundaryPoints">The required boundary points.</param>
        /// <returns><c>true</c> if geometry is updated, <c>false</c> otherwise.</returns>
        public bool TryExtraBoundaryPointsToArea(IPolycurve areaToUpdate,
            IPointCollection requiredBoundaryPoints)
        {
            if (areaToUpdate == null)
                return false;

            // A point within the spatial reference tolerance of an existing vertex is treated as
            // already present, which avoids near-duplicate vertices.
            double spatRefTolerance = GeometryUtils.GetSpatialReferenceTolerance(
                areaToUpdate.SpatialReference);

            bool splitted = false;

            for (int boundaryPointIndex = 0;
                boundaryPointIndex < requiredBoundaryPoints.PointCount;
                boundaryPointIndex++)
            {
                IPoint localPoint = requiredBoundaryPoints.Point[boundaryPointIndex];

                bool noSameVertex = true;
                // The collection is read again for every boundary point, so vertices inserted by
                // earlier splits count when checking later points.
                IPointCollection currentPointCollection = (IPointCollection)areaToUpdate;

                for (int areaVertexIndex = 0; areaVertexIndex < currentPointCollection.PointCount;
                    areaVertexIndex++)
                {
                    IPoint currentPoint = currentPointCollection.Point[areaVertexIndex];

                    double distance = GeometryUtils.GetDistanceBetweenTwoPoints(localPoint, currentPoint);

                    if (distance <= spatRefTolerance)
                    {
                        noSameVertex = false;
                        break;
                    }
                }

                if (noSameVertex)
                {
                    // A copy is split in so the intersection geometry does not share the point
                    // object with the updated curve.
                    localPoint = GeometryUtils.CreateCopy<IPoint>(localPoint);
                    bool pointSplitted;
                    // Splitting with projection on and no new part only inserts a vertex; points
                    // off the curve leave pointSplitted false.
                    areaToUpdate.SplitAtPoint(localPoint, true, false, out pointSplitted, out _, out _);
                    splitted |= pointSplitted;
                }
            }

            return splitted;
        } 
        #endregion
    }
}
