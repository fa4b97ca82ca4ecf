/*
 * Finds pipes that cross a longitudinal profile without belonging to it, and turns them into
 * crossing-pipe objects that are bound to the profile's manholes or pipes. UpdateCrossingPipes
 * runs the whole process. It first records, for each profile manhole, the pipes outside the
 * profile that connect to it and the angle at which each one leaves. It then selects pipes lying
 * near the profile path spatially, caches the geometries of their end manholes, and computes the
 * points where each selected pipe meets the path. Each point becomes one or more crossing objects,
 * bound to matching profile manholes when it lies at a pipe end, otherwise to each profile pipe
 * passing within tolerance. The manhole cache is shared state: it is filled before construction
 * and cleared afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.GraphControls.ConstructPrimitive;
using FOG.Interfaces;
using FOG.Project.Structure;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.GraphControls.Management.ProfileAdapting
{
    internal class ProfileCrossingPipesConstructor
    {
        /// <summary>
        /// Field names read from the pipe feature class, both in the queries and through
        /// GetRowValue.
        /// </summary>
        private static readonly string PIPE_ID = "PipeID";
        private static readonly string FROM_MANHOLE_ID = "FromManholeID";
        private static readonly string TO_MANHOLE_ID = "ToManholeID";

        /// <summary>
        /// Set from Structure at the start of UpdateCrossingPipes; every query method depends on
        /// it, so none of them may run before that call.
        /// </summary>
        private IFogElement m_nodeElement;
        /// <summary>
        /// Also set by UpdateCrossingPipes. It is the element used for every pipe query and row
        /// read, including the exclusion of pipes already in the profile.
        /// </summary>
        private IFogElement m_pipeElement;

        /// <summary>
        /// Maps a manhole ID to its point, projected into ProfilePath's spatial reference. It is
        /// filled just before ConstructCrossingPipes and read by ConvertCrossingPipeFeature to
        /// orient each pipe from its from-manhole to its to-manhole.
        /// </summary>
        private IDictionary<string, IPoint> m_cachedManholeGeometries;

        #region Properties
        public ILongitudinalProfileDataset ProfileDatasetObject { get; set; }

        /// <summary>
        /// Crossing points, tolerances and bound positions are all computed in this path's spatial
        /// reference, not in the map's.
        /// </summary>
        public IPath ProfilePath { get; set; }

        public IFogStructure Structure { get; set; }

        public ILongitudinalProfileElementsUpdater ProfileElementsUpdater { get; set; }

        /// <summary>
        /// Used only for the leaving angles that CalculateFromToAngles records for pipes attached
        /// to profile manholes.
        /// </summary>
        public ISpatialReference CurrentMapSpatialReference { get; set; }
        #endregion

        /// <summary>
        /// The argument is the profile path in the project's spatial reference, and it is used only
        /// for the spatial pipe search. The actual crossing points are computed against a copy of
        /// ProfilePath. All properties must be set before this is called.
        /// </summary>
        public void UpdateCrossingPipes(IPath profilePathInProjectSR)
        {
            m_pipeElement = Structure["Pipe"];
            m_nodeElement = Structure["Manhole"];
            // The crossing pipes are rebuilt from scratch on each call, so earlier results never
            // accumulate.
            ProfileDatasetObject.CrossingPipes.Clear();

            try
            {
                // This fills each profile manhole's PipesInManhole before any crossing pipe is
                // built. It does not depend on the cache or on the crossing search.
                CollectPipesLinkedToProfileManholes();

                IGeometryCollection crossingGeometry = new PolylineClass { SpatialReference = profilePathInProjectSR.SpatialReference };
                crossingGeometry.AddGeometry(profilePathInProjectSR, ref GeometryUtils.Missing, ref GeometryUtils.Missing);

                IGeometryCollection profileGeometry = new PolylineClass { SpatialReference = ProfilePath.SpatialReference };
                // ProfilePath is copied before being added to the new polyline, so that
                // ProfilePath itself is not tied to that geometry collection.
                IPath profilePathInNormalSr = GeometryUtils.CreateCopy(ProfilePath);
                profileGeometry.AddGeometry(profilePathInNormalSr, ref GeometryUtils.Missing, ref GeometryUtils.Missing);

                var intersectingPipes = CollectIntersectingPipes(crossingGeometry as IGeometry);

                // The cache must be filled before ConstructCrossingPipes, because
                // ConvertCrossingPipeFeature reads it to orient each pipe.
                m_cachedManholeGeometries = CacheManholeGeometries(intersectingPipes);

                // Distinct keeps each pipe ID once in the IN list used to re-read the full pipe
                // features.
                ConstructCrossingPipes(intersectingPipes.Select(pipe => pipe.Id).Distinct(), profileGeometry as IPolyline);

                m_cachedManholeGeometries.Clear();
            }
            catch (ProfileDatasetConstructionException ex)
            {
                // A ProfileDatasetConstructionException is rewrapped in the same type, so callers
                // catching that type still catch it. Any other failure becomes a plain Exception
                // carrying the same resource message and the original as its inner exception.
                throw new ProfileDatasetConstructionException(FOG.Common.Properties.Resources.ERROR_PROFILE_CONVERTER_CROSS_PIPE, ex);
            }
            catch (Exception ex)
            {
                throw new Exception(FOG.Common.Properties.Resources.ERROR_PROFILE_CONVERTER_CROSS_PIPE, ex);
            }
        }

        /// <summary>
        /// Returns the ID and end-manhole IDs of each pipe whose shape intersects a tolerance
        /// buffer around the crossing geometry, leaving out pipes that already belong to the
        /// profile.
        /// </summary>
        private IList<SimplifiedCrossingPipe> CollectIntersectingPipes(IGeometry crossingGeometry)
        {
            IList<SimplifiedCrossingPipe> result = new List<SimplifiedCrossingPipe>();

            // Select only the crossing pipes from the features within the profile tolerance buffer.
            var idsOfExistingPipes = ProfileDatasetObject.Pipes.Select(p => p.ID).ToArray();
            // With no profile pipes, the where clause stays empty and only the spatial test
            // restricts the search. Otherwise the filter is NOT (PipeID IN profile pipe IDs).
            var existingPipesNotInfluclude = idsOfExistingPipes.Length == 0
                ? string.Empty
                : FogQueryConstructor.Not(
                    FogQueryConstructor.IdFieldInList(m_pipeElement, PIPE_ID, idsOfExistingPipes));

            // Buffering the path by the tolerance also catches pipes that end just short of it or
            // touch it, which an exact intersect test would miss.
            IGeometry crossingProximityBuffer = GeometryUtils.MakeFogToleranceBuffer(crossingGeometry);

            IFeatureClass pipeFeatureClass = m_pipeElement.ESRIFeatureClass;
            // Only the ID field and the two manhole ID fields are requested, because no other
            // values are read from these rows.
            ISpatialFilter spatialFilter = GdbUtils.CreateSpatialFilter(
                FOGCursor.MakeFieldsList(m_pipeElement, true, true, new[] { PIPE_ID, FROM_MANHOLE_ID, TO_MANHOLE_ID }),
                existingPipesNotInfluclude, crossingProximityBuffer, pipeFeatureClass.ShapeFieldName,
                esriSpatialRelEnum.esriSpatialRelIntersects);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipeFeatureClass, spatialFilter, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    string curPipeId = m_pipeElement.GetRowValue<string>(feature, PIPE_ID);
                    string curFromMhId = m_pipeElement.GetRowValue<string>(feature, FROM_MANHOLE_ID);
                    string curToMhId = m_pipeElement.GetRowValue<string>(feature, TO_MANHOLE_ID);

                    result.Add(new SimplifiedCrossingPipe(curPipeId)
                        {FromManholeId = curFromMhId, ToManholeId = curToMhId});
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the point of every manhole named as an end of the given pipes, keyed by manhole
        /// ID. It returns an empty map when no pipes are given.
        /// </summary>
        private IDictionary<string, IPoint> CacheManholeGeometries(IEnumerable<SimplifiedCrossingPipe> pipes)
        {
            IDictionary<string, IPoint> result = new Dictionary<string, IPoint>();

            // The sequence is materialised once so that Any and SelectMany do not enumerate the
            // caller's sequence twice.
            pipes = pipes.ToList();
            if (!pipes.Any())
            {
                return result;
            }

            // From-manholes and to-manholes go into one list, and Distinct keeps a manhole shared
            // by several pipes to a single entry.
            var mhIds = pipes.SelectMany(pipe => new[] {pipe.FromManholeId, pipe.ToManholeId})
                .Distinct().ToList();
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(m_nodeElement, true, true, new[] { "ManholeID" }),
                FogQueryConstructor.IdFieldInList(m_nodeElement, "ManholeID", mhIds));

            var precisionOfQuery = ProfilePath.SpatialReference;

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(m_nodeElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    // Manholes with an empty shape or an empty ID are left out, so a lookup for
                    // them later finds nothing and the orientation test gets a null point.
                    if (!GeometryUtils.IsNullOrEmpty(feature.Shape))
                    {
                        string mhId = m_nodeElement.GetRowValue<string>(feature, "ManholeID");
                        if (!string.IsNullOrEmpty(mhId))
                        {
                            // A shape copy is projected, so the feature's own geometry is left as
                            // it is. If an ID appears twice, the last row read wins.
                            result[mhId] = GeometryUtils.CopyAndProject(feature.ShapeCopy as IPoint,
                                precisionOfQuery);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Re-reads the full pipe features for the given IDs and adds the crossing objects for
        /// every crossing point of each pipe. The updater is then called even when the list is
        /// empty.
        /// </summary>
        private void ConstructCrossingPipes(IEnumerable<string> pipeIds, IPolyline crossingPath)
        {
            pipeIds = pipeIds.ToList();
            if (pipeIds.Any())
            {
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.IdFieldInList(m_pipeElement, PIPE_ID, pipeIds));
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(m_pipeElement.ESRIFeatureClass, queryFilter, true))
                {
                    // The same tolerance is used to find crossing points, to merge endpoints and
                    // to bind points to manholes or pipes.
                    var proximityTolerance = GeometryUtils.GetFogTolerance(ProfilePath.SpatialReference);
                    foreach (IFeature pipeFeature in cursor.Features)
                    {
                        // ShapeCopy is passed because GenerateCrossingPoints projects the polyline
                        // in place.
                        var intersectingPoints = GenerateCrossingPoints(pipeFeature.ShapeCopy as IPolyline,
                            crossingPath, proximityTolerance);
                        for (int i = 0; i < intersectingPoints.Count; i++)
                        {
                            // A single point can produce several objects, one per matching profile
                            // manhole or profile pipe, so they are added as a range.
                            IEnumerable<ICrossingPipeObject> crossingPipeObjects = ConvertCrossingPipeFeature(pipeFeature,
                                intersectingPoints[i], proximityTolerance);
                            ProfileDatasetObject.CrossingPipes.AddRange(crossingPipeObjects);
                        }
                    }
                }
            }

            // 新增的穿管点需要被考虑进X轴约束系统中
            ProfileElementsUpdater.UpdateCrossingPipeSystem(ProfileDatasetObject);
        }

        /// <summary>
        /// For each profile manhole, this gathers the pipes outside the profile that start or end
        /// there, together with the angle at which each pipe leaves that manhole. It then stores
        /// them in the manhole's PipesInManhole.
        /// </summary>
        private void CollectPipesLinkedToProfileManholes()
        {
            var manholesDictionary = new Dictionary<string, PipeInManholeArray>();
            var manholesGeoDictionary = new Dictionary<string, IPoint>();
            foreach (IManholeObject manhole in ProfileDatasetObject.Manholes)
            {
                // A manhole can appear more than once in the profile. Only its first occurrence
                // creates an entry, and the copy step at the end fills every occurrence from that
                // entry.
                if (!manholesDictionary.ContainsKey(manhole.ID))
                {
                    manholesDictionary[manhole.ID] = new PipeInManholeArray(manhole);
                    manholesGeoDictionary[manhole.ID] = (IPoint) manhole.AssociatedGeometry;
                }
            }

            string whereClauseOfPipeTable = string.Empty;
            // 尽量限制查询的范围，对部分属于本次剖面的管线进行排除
            var idsOfExistingVertices = ProfileDatasetObject.Manholes.Select(m => m.ID).ToArray();
            // When the profile has no manholes, no where clause is built and both dictionaries
            // stay empty, so the loop below records nothing.
            if (idsOfExistingVertices.Length != 0)
            {
                whereClauseOfPipeTable = FogQueryConstructor.Or(
                    FogQueryConstructor.IdFieldInList(m_pipeElement, FROM_MANHOLE_ID, idsOfExistingVertices),
                    FogQueryConstructor.IdFieldInList(m_pipeElement, TO_MANHOLE_ID, idsOfExistingVertices));
                var idsOfExistingPipes = ProfileDatasetObject.Pipes.Select(p => p.ID).ToArray();
                if (idsOfExistingPipes.Length != 0)
                {
                    whereClauseOfPipeTable = FogQueryConstructor.And(whereClauseOfPipeTable, 
                        FogQueryConstructor.Not(FogQueryConstructor.IdFieldInList(m_pipeElement,
                            PIPE_ID, idsOfExistingPipes)));
                }
            }

            var queryFilter = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(m_pipeElement, true, true, FROM_MANHOLE_ID, TO_MANHOLE_ID, PIPE_ID),
                whereClauseOfPipeTable);

            using (FOGCursor cursor = m_pipeElement.Search(queryFilter))
            {
                foreach (IFeature pipeFeature in cursor.Features)
                {
                    string currentPipeId = m_pipeElement.GetRowValue<string>(pipeFeature, PIPE_ID);
                    // Pipes without a shape or an ID are skipped.
                    if (pipeFeature.Shape != null && !pipeFeature.Shape.IsEmpty &&
                        !string.IsNullOrEmpty(currentPipeId))
                    {
                        IPolyline pipeGeometry = (IPolyline) pipeFeature.ShapeCopy;
                        // Zero-length pipes are skipped because they have no tangent from which an
                        // angle could be measured.
                        if (pipeGeometry.Length < double.Epsilon)
                        {
                            continue;
                        }

                        // Null manhole IDs become empty strings, so a missing value never matches
                        // a profile manhole key and the loop pair compare safely.
                        var fromNodeId = m_pipeElement.GetRowValue<string>(pipeFeature, FROM_MANHOLE_ID) ?? string.Empty;
                        var toNodeId = m_pipeElement.GetRowValue<string>(pipeFeature, TO_MANHOLE_ID) ?? string.Empty;
                        // A pipe whose two ends name the same manhole (this includes both IDs
                        // being empty) is skipped, since its leaving angle at that manhole would
                        // be ambiguous.
                        if (fromNodeId == toNodeId)
                        {
                            continue;
                        }

                        // Either point may be null when that end's manhole is not in the profile.
                        // The direction test still decides whether the polyline is digitised
                        // starting at the from-manhole.
                        manholesGeoDictionary.TryGetValue(fromNodeId, out IPoint fromNode);
                        manholesGeoDictionary.TryGetValue(toNodeId, out IPoint toNode);
                        bool isFromStart = GeometryUtils.IsPolylineDirectionFromTo(pipeGeometry, fromNode, toNode);

                        if (manholesDictionary.TryGetValue(fromNodeId, out PipeInManholeArray pipeInFromManhole))
                        {
                            // At the from-manhole, the pipe leaves along its start tangent if it
                            // was digitised from there, otherwise along its reversed end tangent.
                            double fromAngle = CalculateFromToAngles(pipeGeometry, isFromStart);
                            pipeInFromManhole.Add(currentPipeId, fromAngle);
                        }

                        if (manholesDictionary.TryGetValue(toNodeId, out PipeInManholeArray pipeInToManhole))
                        {
                            // The to-manhole uses the opposite choice, so both recorded angles
                            // point away from their manhole along the pipe.
                            double toAngle = CalculateFromToAngles(pipeGeometry, !isFromStart);
                            pipeInToManhole.Add(currentPipeId, toAngle);
                        }
                    }
                }
            }

            foreach (IManholeObject manhole in ProfileDatasetObject.Manholes)
            {
                if (manholesDictionary.TryGetValue(manhole.ID, out PipeInManholeArray pipeInManholeArray))
                {
                    manhole.PipesInManhole.CopyFrom(pipeInManholeArray);
                }
            }
        }

        /// <summary>
        /// Returns the pipe's direction leaving one end, in radians and folded into [0, 2*pi). A
        /// true flag gives the start tangent's angle; false gives the end tangent's angle plus pi,
        /// which reverses it.
        /// </summary>
        private double CalculateFromToAngles(IPolyline polyline, bool isFromAngle)
        {
            try
            {
                // The polyline is projected in place. Callers pass a shape copy, and projecting it
                // twice into the same reference happens when both ends are profile manholes.
                GeometryUtils.Project(polyline, CurrentMapSpatialReference);
                ILine startTangent = isFromAngle ? GeometryUtils.CreateStartTangent(polyline) : GeometryUtils.CreateEndTangent(polyline);
                double currentAngle = isFromAngle ? startTangent.Angle : Math.PI + startTangent.Angle;
                if (isFromAngle)
                {
                    // If the start tangent runs toward smaller X but its angle lies within ±pi/2,
                    // it is turned by pi. For example, 0.25*pi becomes 1.25*pi.
                    if (startTangent.FromPoint.X > startTangent.ToPoint.X && Math.Abs(currentAngle) < Math.PI / 2)
                    {
                        currentAngle += Math.PI;
                    }

                    // The same correction applies to a vertical tangent pointing downward, where
                    // the X values are equal and Y decreases.
                    if (startTangent.FromPoint.X == startTangent.ToPoint.X &&
                        startTangent.FromPoint.Y > startTangent.ToPoint.Y && Math.Abs(currentAngle) < Math.PI / 2)
                    {
                        currentAngle += Math.PI;
                    }
                }

                // Only one 2*pi is added or taken off, so values in [-2*pi, 4*pi) fold into
                // [0, 2*pi); for example 2.5*pi becomes 0.5*pi and -0.5*pi becomes 1.5*pi.
                return currentAngle < 0 ? currentAngle + Math.PI * 2 : currentAngle < Math.PI * 2 ? currentAngle : currentAngle - Math.PI * 2;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to calculate from and to angles", ex);
            }
        }

        /// <summary>
        /// Returns the points where a pipe meets the crossing path. It also adds a pipe endpoint
        /// that lies within tolerance of the path but was not produced by the exact intersection.
        /// </summary>
        private IList<IPoint> GenerateCrossingPoints(IPolyline pipeGeometry, IPolyline crossingParts,
            double toleranceOfProximity)
        {
            List<IPoint> intersectionPoints = new List<IPoint>();
            // 无论在什么情况下，穿管点的计算均是在当前投影系统下计算
            GeometryUtils.Project(pipeGeometry, ProfilePath.SpatialReference);

            // A zero-dimensional intersection produces point geometry. Both the collection case
            // and the single-point case are handled below.
            var intersection = ((ITopologicalOperator) crossingParts).Intersect(pipeGeometry,
                esriGeometryDimension.esriGeometry0Dimension);
            if (!intersection.IsEmpty)
            {
                if (intersection is IPointCollection points)
                {
                    for (int i = 0; i < points.PointCount; i++)
                    {
                        intersectionPoints.Add(points.get_Point(i));
                    }
                }
                else if (intersection is IPoint point)
                {
                    intersectionPoints.Add(point);
                }
            }

            // These flags show whether an intersection point already lies at the pipe's start or
            // end. Adding that end again would create a near-duplicate point.
            bool fromNodeAlreadyProcessed = false, toNodeAlreadyProcessed = false;
            // check whether the start/end nodes are already checked
            foreach (var intersectPoint in intersectionPoints)
            {
                // The flags are combined with OR, so one matching point is enough, and the loop
                // stops early once both ends are covered.
                fromNodeAlreadyProcessed |= 
                    GeometryUtils.GetDistanceBetweenTwoPoints(intersectPoint, pipeGeometry.FromPoint) <
                    toleranceOfProximity;
                toNodeAlreadyProcessed |=
                    GeometryUtils.GetDistanceBetweenTwoPoints(intersectPoint, pipeGeometry.ToPoint) <
                    toleranceOfProximity;
                if (fromNodeAlreadyProcessed && toNodeAlreadyProcessed)
                {
                    break;
                }
            }

            // Example: the pipe ends 0.0005 from the path and the tolerance is 0.001. The exact
            // intersection misses, so the endpoint itself is added as a crossing point.
            if (!fromNodeAlreadyProcessed &&
                ((IProximityOperator) crossingParts).ReturnDistance(pipeGeometry.FromPoint) < toleranceOfProximity)
            {
                AddNewPointAvoidingDuplications(pipeGeometry.FromPoint, intersectionPoints, toleranceOfProximity);
            }

            if (!toNodeAlreadyProcessed &&
                ((IProximityOperator) crossingParts).ReturnDistance(pipeGeometry.ToPoint) < toleranceOfProximity)
            {
                AddNewPointAvoidingDuplications(pipeGeometry.ToPoint, intersectionPoints, toleranceOfProximity);
            }

            return intersectionPoints;
        }

        /// <summary>
        /// Adds a copy of the point, or replaces the first existing point lying within tolerance of
        /// it, so each location appears at most once.
        /// </summary>
        private static void AddNewPointAvoidingDuplications(IPoint newPoint, List<IPoint> intersectionPoints,
            double toleranceOfProximity)
        {
            // Copying keeps the list from sharing the pipe geometry's own FromPoint or ToPoint.
            newPoint = GeometryUtils.CreateCopy(newPoint);

            for (int i = 0; i < intersectionPoints.Count; i++)
            {
                if (GeometryUtils.GetDistanceBetweenTwoPoints(intersectionPoints[i], newPoint) < toleranceOfProximity)
                {
                    // A nearby point is replaced rather than kept, so the exact endpoint takes the
                    // place of an approximate intersection. This matters for very short pipes,
                    // where both ends lie close together.
                    intersectionPoints[i] = newPoint;
                    return;
                }
            }

            intersectionPoints.Add(newPoint);
        }

        /// <summary>
        /// Builds the crossing objects for one crossing point of one pipe feature. A point at a
        /// pipe end whose manhole is in the profile is bound to each profile occurrence of that
        /// manhole; any other point is bound to each profile pipe passing within tolerance.
        /// </summary>
        private IEnumerable<ICrossingPipeObject> ConvertCrossingPipeFeature(IFeature feature, 
            IPoint crossingPointInFeatureCoordinates, double proximityTolerance)
        {
            IList<ICrossingPipeObject> resultList = new List<ICrossingPipeObject>();

            var osr = ProfilePath.SpatialReference;
            try
            {
                IPoint crossingPointInFeatureClassSR = GeometryUtils.CreateCopy(crossingPointInFeatureCoordinates);
                // A feature with no shape gives an empty list rather than an error.
                if (GeometryUtils.IsNullOrEmpty(feature.Shape))
                {
                    return resultList;
                }

                IPolyline clonedFeatureShape = (IPolyline) GeometryUtils.CopyAndProject(feature.Shape, osr);
                string fromManholeIdText = m_pipeElement.GetRowValue<string>(feature, FROM_MANHOLE_ID) ?? string.Empty;
                string toManholeIdText = m_pipeElement.GetRowValue<string>(feature, TO_MANHOLE_ID) ?? string.Empty;
                m_cachedManholeGeometries.TryGetValue(fromManholeIdText, out IPoint fromManholeGeometry);
                m_cachedManholeGeometries.TryGetValue(toManholeIdText, out IPoint toManholeGeometry);
                // The projected shape is reversed when needed so that its start matches the
                // from-manhole. FindCrossedProfileManholes depends on this when it links the start
                // to FromManholeID.
                if (!GeometryUtils.IsPolylineDirectionFromTo(clonedFeatureShape, fromManholeGeometry,
                    toManholeGeometry))
                {
                    clonedFeatureShape.ReverseOrientation();
                }

                // If the pipe group returns no object for the feature, nothing is produced for
                // this point.
                IFogObject loadedPipeObject = Structure.ObjectGroupFactory.GetGroup("Pipe").GetObject(feature);
                if (loadedPipeObject != null)
                {
                    ICrossingPipeObject crossingPipeObject =
                        ProfileElementsUpdater.CreateCrossingPipeObject(loadedPipeObject, clonedFeatureShape,
                            crossingPointInFeatureCoordinates);

                    var crossingManholes = FindCrossedProfileManholes(
                        loadedPipeObject, clonedFeatureShape, crossingPointInFeatureClassSR, proximityTolerance);
                    if (crossingManholes.Count > 0)
                    {
                        SetCrossingPipeBoundToManhole(crossingPipeObject, crossingManholes[0]);
                        resultList.Add(crossingPipeObject);

                        // Occurrences after the first are new objects built from the first one,
                        // each given that occurrence's FixUpX and index in the profile.
                        for (int i = 1; i < crossingManholes.Count; i++)
                        {
                            resultList.Add(new CrossingPipeObject(crossingPipeObject)
                            {
                                FixUpX = crossingManholes[i].ConstructObject.FixUpX,
                                BoundIndex = crossingManholes[i].Index
                            });
                        }
                    }
                    else
                    {
                        var profilePipeArray = ProfileDatasetObject.Pipes;
                        for (int i = 0; i < profilePipeArray.Count; i++)
                        {
                            IPipeObject linkedPipeObject = profilePipeArray[i];
                            // Profile pipes without an ID or a geometry cannot be matched, so they
                            // are skipped.
                            if (linkedPipeObject.ID == null || linkedPipeObject.AssociatedGeometry == null)
                            {
                                continue;
                            }

                            IPolyline pipeLine =
                                (IPolyline) GeometryUtils.Project(
                                    GeometryUtils.CreateCopy(linkedPipeObject.AssociatedGeometry), osr);

                            double ratio = 0, distance = 0;
                            bool isBoundRight = false;
                            IPoint boundPoint = new PointClass();
                            IGeometry impactingResult = null;
                            // With no segment extension, distance is measured to the pipe as
                            // drawn, so a point beyond either end does not bind to it.
                            pipeLine.QueryPointAndDistance(esriSegmentExtension.esriNoExtension,
                                crossingPointInFeatureClassSR,
                                false, boundPoint, ref ratio, ref distance, ref isBoundRight);

                            if (distance < proximityTolerance)
                            {
                                impactingResult = boundPoint;
                            }

                            if (impactingResult != null && !impactingResult.IsEmpty)
                            {
                                // The value is treated as a fraction of the pipe's length, and
                                // SetCrossingPipeBoundToPipe scales it by the pipe's Length.
                                double ratioAlongCurve = GeometryUtils.GetDistanceAlongCurve(
                                    pipeLine, crossingPointInFeatureClassSR, true);
                                if (resultList.Count > 0)
                                {
                                    // 若穿管点超过1个，则穿管点应当被复制
                                    crossingPipeObject = new CrossingPipeObject(crossingPipeObject);
                                }

                                SetCrossingPipeBoundToPipe(crossingPipeObject,
                                    new IndexedConstructObject<IPipeObject>(i, linkedPipeObject),
                                    ratioAlongCurve);
                                // A point lying within tolerance of several profile pipes produces
                                // one object per pipe.
                                resultList.Add(crossingPipeObject);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Any exception inside the try ends the conversion of this point, and the objects
            // already built are returned.
            return resultList;
        }

        /// <summary>
        /// Binds the crossing to a profile pipe and places it on the profile X axis at the
        /// crossing's distance along that pipe.
        /// </summary>
        private static void SetCrossingPipeBoundToPipe(ICrossingPipeObject crossingPipeObject,
            IIndexedConstructObject<IPipeObject> crossedIndexedPipe, double intersectingPointRatio)
        {
            IPipeObject pipeObject = crossedIndexedPipe.ConstructObject;
            crossingPipeObject.IsBoundToManhole = false;
            crossingPipeObject.BoundId = pipeObject.ID;
            crossingPipeObject.BoundIndex = crossedIndexedPipe.Index;
            crossingPipeObject.PipeIntersectingPoint = pipeObject.Length * intersectingPointRatio;
            // The offset is measured from whichever end the profile reaches first. Example: FixUpX
            // 100, FixUpNextX 140, Length 40 and a ratio of 0.25 give an offset of 10 and an X of
            // 110. When exactly one of the two reversal flags is set, the X is 140 - 10 = 130.
            crossingPipeObject.FixUpX = pipeObject.IsReverseOrientation ^ 
            pipeObject.IsPipeDigitizedAgainstLogicalDirection
                ? pipeObject.FixUpNextX - crossingPipeObject.PipeIntersectingPoint
                : pipeObject.FixUpX + crossingPipeObject.PipeIntersectingPoint;
        }

        /// <summary>
        /// Binds the crossing to a profile manhole, taking that manhole's X position directly.
        /// </summary>
        private static void SetCrossingPipeBoundToManhole(ICrossingPipeObject crossingPipeObject,
            IIndexedConstructObject<IManholeObject> crossedIndexedManhole)
        {
            IManholeObject manholeObject = crossedIndexedManhole.ConstructObject;
            crossingPipeObject.IsBoundToManhole = true;
            crossingPipeObject.BoundId = manholeObject.ID;
            crossingPipeObject.BoundIndex = crossedIndexedManhole.Index;
            crossingPipeObject.FixUpX = manholeObject.FixUpX;
        }

        /// <summary>
        /// Returns the profile occurrences of the manhole at the pipe end the crossing point
        /// touches. The list is empty when the point is at neither end or that end has no manhole
        /// ID.
        /// </summary>
        private IList<IIndexedConstructObject<IManholeObject>> FindCrossedProfileManholes(
            IFogObject inputPipeObject, IPolyline pipeLine, IPoint crossingPoint, double proximityTolerance)
        {
            // 是否搭接在起始点或终止点上
            if (GeometryUtils.GetDistanceBetweenTwoPoints(pipeLine.FromPoint, crossingPoint) < proximityTolerance)
            {
                // The pipe's start is treated as its from-manhole, which holds because
                // ConvertCrossingPipeFeature orients the shape first.
                string fromManholeId = (string)inputPipeObject.GetValue(FROM_MANHOLE_ID);
                if (!string.IsNullOrEmpty(fromManholeId))
                {
                    return ProfileDatasetObject.Manholes.FindAllById(fromManholeId);
                }
            }
            else if (GeometryUtils.GetDistanceBetweenTwoPoints(pipeLine.ToPoint, crossingPoint) < proximityTolerance)
            {
                // The end is checked only when the start did not match. On a pipe shorter than the
                // tolerance, a point near both ends therefore resolves to the from-manhole, or to
                // nothing if that ID is empty.
                string toManholeId = (string)inputPipeObject.GetValue(TO_MANHOLE_ID);
                if (!string.IsNullOrEmpty(toManholeId))
                {
                    return ProfileDatasetObject.Manholes.FindAllById(toManholeId);
                }
            }

            return new List<IIndexedConstructObject<IManholeObject>>();
        }

        /// <summary>
        /// Holds only what the spatial search reads: the pipe ID for the later re-query and the two
        /// manhole IDs for the geometry cache.
        /// </summary>
        private class SimplifiedCrossingPipe
        {
            public SimplifiedCrossingPipe(string id)
            {
                Id = id;
            }

            public string Id { get; set; }
            public string FromManholeId { get; set; }
            public string ToManholeId { get; set; }
        }
    }
}
