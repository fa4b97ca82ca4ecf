/*
 * Snaps the vertices of feature class geometries together inside one edit operation. The entry
 * point asks for an input class, a target class and a distance through the Fangen dialog. Every
 * snapping routine first builds a spatial index of SnapTarget wrappers, one per feature, each with
 * its envelope grown by the tolerance. It then queries that index for each vertex and writes the
 * moved shapes back through update cursors. Within a single class, the snap routines and the
 * vertex-insertion routines repeat until a pass changes nothing. Each routine splits its progress
 * bar into shares: one for building the index, one for the editing pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    /// <summary>
    /// Holds no state between calls besides the application context and structure, so every public
    /// method can be called on its own with any feature class.
    /// </summary>
    public class SnapTool
    {
        /// <summary>
        /// Grid size handed to every SimpleSpatialIndex this class creates.
        /// </summary>
        private const int SPATIAL_INDEX_GRID_SIZE = 10;

        /// <summary>
        /// Built from the structure's application and used only for the parent window of the
        /// dialog.
        /// </summary>
        private readonly ApplicationContext m_appContext;

        /// <summary>
        /// Supplies the application, the document and the workspace that edits are made in.
        /// </summary>
        private readonly IFogStructure m_structure;

        public SnapTool(IFogStructure structure)
        {
            m_appContext = new ApplicationContext(structure.Application);
            m_structure = structure;
        }

        /// <summary>
        /// Shows the dialog, snaps the chosen input class onto the chosen target class, commits the
        /// result as one named edit operation and refreshes the map.
        /// </summary>
        public void Snap()
        {
            IFeatureClass inputFeatureClass = null;
            IFeatureClass targetFeatureClass = null;
            double generalizationDistance = -1;

            using (var dialog = new Fangen())
            {
                dialog.Init(m_structure);

                // Cancelling the dialog leaves the workspace untouched, because editing has not
                // started yet.
                if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK) { return; }

                inputFeatureClass = dialog.InputFeatureClass;
                targetFeatureClass = dialog.TargetFeatureClass;
                generalizationDistance = dialog.GeneralizationDistance;
            }

            // Prüfung, ob Input- und TargetFeatureClass angegeben sind und der Abstand größer null ist
            if (inputFeatureClass == null || targetFeatureClass == null || generalizationDistance <= 0) { return; }

            // A zero or negative distance, or a missing class, has already returned above, so
            // editing only starts with usable input.
            using (new WaitCursorHelper().Start(false))
            {
                // Every feature written by the snapping pass falls inside this one operation, so
                // the whole snap can be undone as a unit.
                var editingOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);

                editingOperation.StartEditing();

                try
                {
                    using (var progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
                    {
                        SnapVerticesOfFeatureClassToVerticesOfFeatureClass(inputFeatureClass, targetFeatureClass, generalizationDistance, progressBar);
                    }
                }
                catch (Exception)
                {
                    // On any failure the partial edits are discarded before the exception is
                    // rethrown, so the caller never gets a half-snapped class.
                    editingOperation.AbortEditing();
                    throw;
                }

                // Only reached on success; Resources.SNAP is the label given to the committed
                // operation.
                editingOperation.StopEditing(Resources.SNAP);
            }

            // Refresh der Karte
            var mxDoc = (IMxDocument)m_structure.Application.Document;

            // The contents and the active view are refreshed after editing has stopped, so the map
            // redraws the committed geometry.
            mxDoc.UpdateContents();
            mxDoc.ActiveView.Refresh();
        }

        #region Snapping Vertices to Vertices

        /// <summary>
        /// Snaps each vertex of the input features to the nearest target vertex within
        /// snapTolerance. A class passed as both input and target has its vertices snapped to each
        /// other as in SpapVerticesWithinFeatureClass, since each vertex would find itself.
        /// </summary>
        public void SnapVerticesOfFeatureClassToVerticesOfFeatureClass(IFeatureClass inputFeatureClass, IFeatureClass targetFeatureClass, double snapTolerance, IFogProgressBar progressBar)
        {
            // The same instance on both sides switches to the mutual midpoint algorithm, so two
            // close vertices move toward each other and are not swapped onto one another's old
            // positions.
            if (ReferenceEquals(inputFeatureClass, targetFeatureClass))
            {
                SpapVerticesWithinFeatureClass(inputFeatureClass, snapTolerance, progressBar);
                return;
            }

            // Two shares: the first covers indexing the target class, the second covers the pass
            // over the input features.
            progressBar.PrepareSimpleTaskSharing(2);
            SimpleSpatialIndex<SnapTarget> snapTargetCollection;

            using (var shareCoverer = progressBar.CreateShareCoverer())
            {
                // Target geometries are indexed with envelopes grown by snapTolerance, so a query
                // with a vertex returns every target whose grown box contains it.
                snapTargetCollection = CreateSpatialIndexForFeatureClass(targetFeatureClass, snapTolerance, shareCoverer);
            }

            using (var shareCoverer = progressBar.CreateShareCoverer())
            {
                // No filter, so every input feature is visited and each one advances the progress
                // share by one step.
                using (var cursor = FOGCursor.MakeUpdateCursor(inputFeatureClass, null))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        // Edits are made on a copy of the shape, and the feature is only written
                        // back when a vertex actually moved.
                        IGeometry shape = feature.ShapeCopy;
                        bool geometryWasUpdated = false;

                        if (shape is IPoint)
                        {
                            // An excluded OID of -1 disables the self-exclusion in FindSnapPoint,
                            // which is fine here because input and target are different classes.
                            geometryWasUpdated = SnapPoint((IPoint)shape, snapTargetCollection, snapTolerance, false);
                        }
                        else if (shape is IPointCollection)
                        {
                            // Covers polylines, polygons and multipoints alike, since all of them
                            // expose their vertices as a point collection.
                            var pointCollection = (IPointCollection)shape;

                            for (int j = 0; j < pointCollection.PointCount; j++)
                            {
                                IPoint vertex = pointCollection.Point[j];
                                // SnapPoint moves the vertex object in place, so UpdatePoint is
                                // needed to store the changed copy back into the collection.
                                bool pointWasUpdated = SnapPoint(vertex, snapTargetCollection, snapTolerance, false);

                                if (pointWasUpdated)
                                {
                                    pointCollection.UpdatePoint(j, vertex);
                                }

                                if (pointWasUpdated) { geometryWasUpdated = true; }
                            }
                        }

                        // Unchanged features are not rewritten, which keeps the edit operation
                        // limited to the features that actually moved.
                        if (geometryWasUpdated)
                        {
                            // Moving vertices can create duplicates or zero-length parts, so the
                            // shape is simplified before it is assigned.
                            shape.Simplify<IGeometry>(true);
                            feature.Shape = shape;
                            cursor.UpdateCurrent();
                        }

                        shareCoverer.Step();
                    }
                }
            }
        }

        /// <summary>
        /// Finds, for each vertex that has no vertex of another feature nearby, the nearest point
        /// on another feature's line within snapTolerance. It inserts that point as a new vertex in
        /// that line and returns how many were inserted, so the following vertex snap has a partner
        /// to pull the vertex onto.
        /// </summary>
        private int InsertVerticesForSnapping(IFeatureClass inputFeatureClass, double snapTolerance, IFogProgressBar progressBar)
        {
            // First share for building the index, second for scanning the features.
            progressBar.PrepareSimpleTaskSharing(2);
            SimpleSpatialIndex<SnapTarget> snapTargetCollection;

            using (var shareCoverer = progressBar.CreateShareCoverer())
            {
                snapTargetCollection = CreateSpatialIndexForFeatureClass(inputFeatureClass, snapTolerance, shareCoverer);
            }

            // Keyed by the OID of the feature that will receive the points, so each receiving
            // feature is rewritten once in InsertPoints.
            var pointsToInsert = new Dictionary<int, HashSet<IPoint>>();

            using (var shareCoverer = progressBar.CreateShareCoverer())
            {
                using (var cursor = FOGCursor.MakeSearchCursor(inputFeatureClass, null, true))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        var pointCollection = (IPointCollection)feature.ShapeCopy;
                        // A feature whose shape is not a point collection still advances the
                        // progress bar.
                        if (pointCollection == null) { shareCoverer.Step(); continue; }

                        for (int j = 0; j < pointCollection.PointCount; j++)
                        {
                            IPoint vertex = pointCollection.Point[j];

                            // A vertex that already has a vertex of another feature within
                            // tolerance is left to the vertex-to-vertex snapping. FindSnapPoint
                            // also returns null for an exactly coincident vertex, and in that case
                            // the curve search below finds nothing either.
                            if (FindSnapPoint(vertex, snapTargetCollection, snapTolerance, feature.OID, false) != null) { continue; }

                            int oidOfCurveToInsertPoint;
                            // The out OID names the feature whose line the new vertex belongs to;
                            // it is different from the feature being scanned.
                            IPoint pointToInsert = FindSnapPointOnCurve(vertex, snapTargetCollection, snapTolerance, feature.OID, out oidOfCurveToInsertPoint);

                            if (pointToInsert != null)
                            {
                                // The inner set is created on first use for each receiving
                                // feature.
                                if (!pointsToInsert.ContainsKey(oidOfCurveToInsertPoint)) { pointsToInsert[oidOfCurveToInsertPoint] = new HashSet<IPoint>(); }

                                pointsToInsert[oidOfCurveToInsertPoint].Add(pointToInsert);
                            }
                        }

                        shareCoverer.Step();
                    }
                }
            }

            // Returning 0 here skips the update cursor and tells the caller that the insert loop
            // can stop.
            if (pointsToInsert.Count < 1) { return 0; }

            return InsertPoints(inputFeatureClass, pointsToInsert);
        }

        /// <summary> Calculates the intersections of all segments of each line feature with all other lines and inserts new vertices on all intersecting segments. </summary>
        /// <param name="inputFeatureClass"> <see cref="IFeatureClass" /> for which intersections should be inserted. </param>
        /// <param name="progressBar"> <see cref="IFogProgressBar" /> to report progress. </param>
        public void InsertVerticesAtSegmentIntersections(IFeatureClass inputFeatureClass, IFogProgressBar progressBar)
        {
            // With considerIntersectionsWithinGeometry false, only crossings between different
            // features are collected, never a line crossing itself.
            Dictionary<int, HashSet<IPoint>> pointsToInsert = GetSelfIntersectionPoints(inputFeatureClass, false, progressBar);

            if (pointsToInsert.Count < 1)
            {
                return;
            }

            InsertPoints(inputFeatureClass, pointsToInsert);
        }


        /// <summary>
        /// Calculates all self intersection points of a feature class and those intersection points which exists within a geometry.
        /// </summary>
        /// <param name="inputFeatureClass"> The input feature class. </param>
        /// <param name="considerIntersectionsWithinGeometry"> If <c>True</c>, the intersection points are also included for each feature. Otherwise only the intersections with other feature are included. </param>
        /// <param name="progressBar"> The <see cref="IFogProgressBar" /> to report the progress. </param>
        /// <returns> Returns all intersection points within a feature class grouped by feature oid. </returns>
        public Dictionary<int, HashSet<IPoint>> GetSelfIntersectionPoints(IFeatureClass inputFeatureClass, bool considerIntersectionsWithinGeometry, IFogProgressBar progressBar)
        {
            // First share indexes the class, second share computes the intersections.
            progressBar.PrepareSimpleTaskSharing(2);
            SimpleSpatialIndex<SnapTarget> snapTargetCollection;

            using (var shareCoverer = progressBar.CreateShareCoverer())
            {
                // A tolerance of 0 leaves the envelopes ungrown, so the index only returns
                // features whose actual boxes overlap.
                snapTargetCollection = CreateSpatialIndexForFeatureClass(inputFeatureClass, 0, shareCoverer);
            }

            var pointsToInsert = new Dictionary<int, HashSet<IPoint>>();

            using (var shareCoverer = progressBar.CreateShareCoverer())
            {
                using (var cursor = FOGCursor.MakeSearchCursor(inputFeatureClass, null, true))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        IGeometry geometry = feature.ShapeCopy;
                        if (geometry.IsNullOrEmpty()) { continue; }

                        if (considerIntersectionsWithinGeometry)
                        {
                            // Only geometries made of segments, such as polylines and polygons,
                            // are checked for self-crossings; points skip this step.
                            var polyline = geometry as ISegmentCollection;

                            if (polyline != null)
                            {
                                // Interior crossings of the feature's own segments are added under
                                // the feature's own OID.
                                HashSet<IPoint> intersectionPoints = GetIntersectionPointsWithinPolyline(polyline);

                                if (intersectionPoints.Any())
                                {
                                    if (!pointsToInsert.ContainsKey(feature.OID))
                                    {
                                        pointsToInsert[feature.OID] = new HashSet<IPoint>();
                                    }

                                    foreach (IPoint point in intersectionPoints)
                                    {
                                        pointsToInsert[feature.OID].Add(point);
                                    }
                                }
                            }
                        }

                        var topologicalOperationPerformer = (ITopologicalOperator)geometry;
                        // The candidates come from the same class and are not filtered by OID, so
                        // the feature's own SnapTarget is among them.
                        List<SnapTarget> potentiallyIntersectingSegments = snapTargetCollection.GetPotentiallyIntersectingGeometries(geometry.Envelope);

                        foreach (SnapTarget segment in potentiallyIntersectingSegments)
                        {
                            IGeometry otherGeometry = segment.Geometry;
                            // A dimension of 0 asks for point intersections only, so overlapping
                            // stretches contribute no line pieces.
                            IGeometry intersection = topologicalOperationPerformer.Intersect(otherGeometry, esriGeometryDimension.esriGeometry0Dimension);

                            if (intersection.IsNullOrEmpty()) { continue; }

                            // Each crossing is stored for both features, because a vertex has to
                            // be inserted on both lines for them to share it.
                            if (!pointsToInsert.ContainsKey(feature.OID)) { pointsToInsert[feature.OID] = new HashSet<IPoint>(); }

                            if (!pointsToInsert.ContainsKey(segment.Oid)) { pointsToInsert[segment.Oid] = new HashSet<IPoint>(); }

                            // A single crossing comes back as a point, several as a point
                            // collection; both cases add the same points to both OIDs.
                            if (intersection is IPoint)
                            {
                                pointsToInsert[feature.OID].Add((IPoint)intersection);
                                pointsToInsert[segment.Oid].Add((IPoint)intersection);
                            }
                            else if (intersection is IPointCollection)
                            {
                                var pointCollection = (IPointCollection)intersection;

                                for (int j = 0; j < pointCollection.PointCount; j++)
                                {
                                    IPoint point = pointCollection.Point[j];
                                    pointsToInsert[feature.OID].Add(point);
                                    pointsToInsert[segment.Oid].Add(point);
                                }
                            }
                        }

                        shareCoverer.Step();
                    }
                }
            }

            return pointsToInsert;
        }

        /// <summary>
        /// Returns the points where segments of one geometry cross each other, leaving out the
        /// vertices that adjacent segments already share.
        /// </summary>
        private HashSet<IPoint> GetIntersectionPointsWithinPolyline(ISegmentCollection polyline)
        {
            var intersectionPoints = new HashSet<IPoint>();
            // Segments are indexed by their plain envelopes, so a query returns the segments whose
            // boxes overlap the current one.
            var spatialIndexForPolylineSegments = new SimpleSpatialIndex<SegmentForSpatialIndex>(SPATIAL_INDEX_GRID_SIZE);

            var sg = polyline;
            for (int i = 0; i < sg.SegmentCount; i++)
            {
                // All segments are indexed before any query, so each segment is compared against
                // both earlier and later segments.
                spatialIndexForPolylineSegments.AddGeometry(new SegmentForSpatialIndex(sg.Segment[i]));
            }

            for (int i = 0; i < sg.SegmentCount; i++)
            {
                ISegment segment = sg.Segment[i];
                // Each segment is wrapped in a polyline because the topological Intersect is
                // called on whole geometries.
                var segmentPolyline = (ITopologicalOperator)GeometryUtils.CreatePolyline(segment);

                // The candidates include the segment itself and its neighbours, whose shared
                // endpoints are filtered out below.
                foreach (SegmentForSpatialIndex effectedSegmentWrapper in spatialIndexForPolylineSegments.GetPotentiallyIntersectingGeometries(segment.Envelope))
                {
                    IGeometry otherSegment = GeometryUtils.CreatePolyline(effectedSegmentWrapper.Segment);
                    IGeometry intersection = segmentPolyline.Intersect(otherSegment, esriGeometryDimension.esriGeometry0Dimension);

                    if (intersection.IsNullOrEmpty()) { continue; }

                    if (intersection is IPoint)
                    {
                        // A hit at this segment's own from or to point is an existing vertex, and
                        // a point already collected is skipped through GeometryUtils.Equals. For
                        // example, segments A–B and B–C meet at B, which is dropped because it is
                        // the ToPoint of the first segment.
                        if (!GeometryUtils.Equals(intersection, segment.FromPoint) && !GeometryUtils.Equals(intersection, segment.ToPoint) && !intersectionPoints.Any(p => GeometryUtils.Equals(p, intersection)))
                        {
                            intersectionPoints.Add((IPoint)intersection);
                        }
                    }
                    else if (intersection is IPointCollection)
                    {
                        var intersectionPointCol = (IPointCollection)intersection;

                        for (int j = 0; j < intersectionPointCol.PointCount; j++)
                        {
                            IPoint point = intersectionPointCol.Point[j];

                            if (!GeometryUtils.Equals(point, segment.FromPoint) && !GeometryUtils.Equals(point, segment.ToPoint) && !intersectionPoints.Any(p => GeometryUtils.Equals(p, point)))
                            {
                                intersectionPoints.Add(point);
                            }
                        }
                    }
                }
            }

            return intersectionPoints;
        }

        /// <summary>
        /// Rewrites only the features named in the dictionary, tries to insert each of their
        /// points, and returns the number of points that were actually inserted.
        /// </summary>
        private int InsertPoints(IFeatureClass inputFeatureClass, Dictionary<int, HashSet<IPoint>> pointsToInsert)
        {
            int nrOfInsertedPoints = 0;

            // The query is restricted to the dictionary's keys, so every feature the cursor
            // returns has an entry and the indexer below cannot miss.
            string inList = FogQueryConstructor.OidInList((ITable)inputFeatureClass, pointsToInsert.Keys);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, inList);

            using (var cursor = FOGCursor.MakeUpdateCursor(inputFeatureClass, filter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    // Points that fail the tolerance checks are not counted in the returned total.
                    HashSet<IPoint> points = pointsToInsert[feature.OID];
                    IGeometry shape = feature.ShapeCopy;

                    foreach (IPoint point in points)
                    {
                        if (InsertPointToPointInPointCollection((IPointCollection)shape, point))
                        {
                            nrOfInsertedPoints++;
                        }
                    }

                    // The shape is written back even when none of its points was inserted.
                    feature.Shape = shape;
                    cursor.UpdateCurrent();
                }
            }

            return nrOfInsertedPoints;
        }

        /// <summary>
        /// Inserts the point into the segment it lies on, within the spatial reference's XY
        /// tolerance. It returns false when the point coincides with an existing vertex or lies on
        /// no segment.
        /// </summary>
        private bool InsertPointToPointInPointCollection(IPointCollection pointCollection, IPoint point)
        {
            // The tolerance is read from the point's own spatial reference, so the point must
            // carry one.
            double tol = ((ISpatialReferenceTolerance)point.SpatialReference).XYTolerance;

            // The first vertex is checked separately, because the loop below only tests the second
            // vertex of each pair.
            if (pointCollection.PointCount > 0 && GeometryUtils.GetDistanceBetweenTwoPoints(pointCollection.Point[0], point) < tol)
            {
                return false;
            }

            double minDistance = double.MaxValue;
            int insertIndex = -1;

            // Finds the nearest segment. For vertices A, B, C and a point on B–C, i = 1 gives the
            // smallest distance and the point is inserted at index 2, between B and C.
            for (int i = 0; i < pointCollection.PointCount - 1; i++)
            {
                IPoint p1 = pointCollection.Point[i];
                IPoint p2 = pointCollection.Point[i + 1];

                // A point on an existing vertex adds nothing, which stops the same crossing from
                // being inserted twice.
                if (GeometryUtils.GetDistanceBetweenTwoPoints(p2, point) < tol)
                {
                    return false;
                }

                // Each vertex pair is measured as a straight line, whatever the original segment
                // type is.
                double distance = GeometryUtils.GetDistanceToCurve(new LineClass {FromPoint = p1, ToPoint = p2}, point);

                if (distance < minDistance)
                {
                    minDistance = distance;
                    insertIndex = i + 1;
                }
            }

            // The point goes in only when it really lies on a segment; a point merely near the
            // line is rejected.
            if (minDistance < tol)
            {
                // For a closed ring, the first and last vertices are the same, so inserting
                // between i and i + 1 keeps the ring closed.
                pointCollection.InsertPoints(insertIndex, 1, ref point);
                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Spaps all vertices (and vertex pairs) within a feature class to themselves.
        /// </summary>
        public void SpapVerticesWithinFeatureClass(IFeatureClass inputFeatureClass, double snapTolerance, IFogProgressBar progressBar)
        {
            // The bar is split in two, and later passes keep nesting into the second half, because
            // the number of passes is not known in advance.
            progressBar.PrepareSimpleTaskSharing(2);
            bool continueInsertVertices = true;
            int progressSubProcedureCounter = 0;
            IFogProgressBar subProgressBar = progressBar;

            // Repeats single runs until one of them writes no feature, so vertices that end up
            // close after moving are merged in a later pass.
            while (continueInsertVertices)
            {
                // On odd passes the remaining share is split again into two, and the next two
                // passes use its halves.
                if (progressSubProcedureCounter % 2 == 1)
                {
                    subProgressBar = subProgressBar.CreateShareCoverer();
                    subProgressBar.PrepareSimpleTaskSharing(2);
                }

                using (var shareCoverer = subProgressBar.CreateShareCoverer())
                {
                    // A run returns true only if it updated at least one feature.
                    continueInsertVertices = SpapVerticesWithinFeatureClassSingleRun(inputFeatureClass, snapTolerance, shareCoverer);
                }

                progressSubProcedureCounter++;
            }
        }

        /// <summary>
        /// Spaps all vertices (and vertex pairs) within a feature class to themselves and their nearby segments.
        /// </summary>
        public void SpapVerticesToSegmentsWithinFeatureClass(IFeatureClass inputFeatureClass, double snapTolerance, IFogProgressBar progressBar)
        {
            // Alternates inserting vertices on nearby lines with vertex snapping until a round
            // inserts nothing. Inserting vertices can bring new vertices within tolerance of
            // others, which is why the rounds repeat.
            progressBar.PrepareSimpleTaskSharing(2);
            bool continueInsertVertices = true;
            int progressSubProcedureCounter = 0;
            IFogProgressBar subProgressBar = progressBar;

            while (continueInsertVertices)
            {
                if (progressSubProcedureCounter % 2 == 1)
                {
                    subProgressBar = subProgressBar.CreateShareCoverer();
                    subProgressBar.PrepareSimpleTaskSharing(3);
                }

                int nrOfInsertedVertices;

                // Each round draws its shares from the bar passed in, while the nested
                // subProgressBar is split in three on odd rounds.
                using (var shareCoverer = progressBar.CreateShareCoverer())
                {
                    nrOfInsertedVertices = InsertVerticesForSnapping(inputFeatureClass, snapTolerance, shareCoverer);
                }

                // Vertex snapping only runs when new vertices exist that could be pulled together.
                if (nrOfInsertedVertices > 0)
                {
                    using (var shareCoverer = progressBar.CreateShareCoverer())
                    {
                        SpapVerticesWithinFeatureClass(inputFeatureClass, snapTolerance, shareCoverer);
                    }
                }

                // The loop ends on the first round that inserts no vertex, so it ends once every
                // vertex near a line already has a vertex on that line.
                continueInsertVertices = nrOfInsertedVertices > 0;
                progressSubProcedureCounter++;
            }
        }


        /// <summary>
        /// Does one pass of mutual snapping in two phases. First, for each vertex with a vertex of
        /// another feature in range, the midpoint of the pair is recorded with the OIDs of the
        /// features involved. Second, every vertex is moved to the nearest recorded midpoint shared
        /// by at least two features. Returns true when a feature was written.
        /// </summary>
        private bool SpapVerticesWithinFeatureClassSingleRun(IFeatureClass inputFeatureClass, double snapTolerance, IFogProgressBar progressBar)
        {
            progressBar.PrepareSimpleTaskSharing(2);
            bool geometryHadBeenSnapped = false;
            // The class's XY tolerance decides whether two midpoints count as the same midpoint.
            double featureClassTolerance = ((ISpatialReferenceTolerance)((IGeoDataset)inputFeatureClass).SpatialReference).XYTolerance;

            SimpleSpatialIndex<SnapTarget> snapTargetCollection;

            using (var shareCoverer = progressBar.CreateShareCoverer())
            {
                snapTargetCollection = CreateSpatialIndexForFeatureClass(inputFeatureClass, snapTolerance, shareCoverer);
            }

            // Holds one SnapTarget per distinct midpoint, each with an OID of -1 and a set of the
            // features that produced it.
            var averagePointIndex = new SimpleSpatialIndex<SnapTarget>(SPATIAL_INDEX_GRID_SIZE);

            // Read only: no geometry changes in this phase, so the midpoints are computed from the
            // positions before snapping.
            using (var cursor = FOGCursor.MakeSearchCursor(inputFeatureClass, null, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    IGeometry shape = feature.ShapeCopy;
                    if (shape.IsNullOrEmpty()) { continue; }

                    var point = shape as IPoint;

                    if (point != null)
                    {
                        // Excluding the feature's own OID keeps a vertex from pairing with another
                        // vertex of the same feature.
                        IPoint snapPoint1 = FindSnapPoint(point, snapTargetCollection, snapTolerance, feature.OID, false);

                        if (snapPoint1 != null)
                        {
                            geometryHadBeenSnapped = true;
                            // With vertices at (0,0) in feature 1 and (0.4,0) in feature 2 and a
                            // tolerance of 0.5, both find each other and both register at the
                            // midpoint (0.2,0). That midpoint then has two features, and both
                            // vertices move there.
                            AddAveragePointToSpatialIndexIfNotExists(point, snapPoint1, feature.OID, featureClassTolerance, snapTolerance, averagePointIndex);
                        }
                    }
                    else
                    {
                        var pointCollection = shape as IPointCollection;

                        if (pointCollection != null)
                        {
                            for (int j = 0; j < pointCollection.PointCount; j++)
                            {
                                IPoint vertex = pointCollection.Point[j];
                                IPoint snapPoint2 = FindSnapPoint(vertex, snapTargetCollection, snapTolerance, feature.OID, false);

                                if (snapPoint2 != null)
                                {
                                    geometryHadBeenSnapped = true;
                                    AddAveragePointToSpatialIndexIfNotExists(vertex, snapPoint2, feature.OID, featureClassTolerance, snapTolerance, averagePointIndex);
                                }
                            }
                        }
                    }
                }
            }

            // Without any pair there is nothing to move, and the update cursor is not opened.
            if (!geometryHadBeenSnapped) { return false; }
            geometryHadBeenSnapped = false;

            // The flag is reused from here on to report whether a feature was actually written.
            using (var shareCoverer = progressBar.CreateShareCoverer())
            {
                using (var cursor = FOGCursor.MakeUpdateCursor(inputFeatureClass, null))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        IGeometry shape = feature.ShapeCopy;
                        bool geometryWasUpdated = false;

                        if (shape is IPoint)
                        {
                            // Passing true ignores midpoints registered by only one feature, so a
                            // vertex does not move toward a partner that is not moving toward it.
                            geometryWasUpdated = SnapPoint((IPoint)shape, averagePointIndex, snapTolerance, true);
                        }
                        else
                        {
                            var pointCollection = shape as IPointCollection;

                            if (pointCollection != null)
                            {
                                for (int j = 0; j < pointCollection.PointCount; j++)
                                {
                                    IPoint vertex = pointCollection.Point[j];
                                    // An excluded OID of -1 is passed through SnapPoint, so every
                                    // feature, including the one that registered the midpoint, can
                                    // snap to it.
                                    bool pointWasUpdated = SnapPoint(vertex, averagePointIndex, snapTolerance, true);

                                    if (pointWasUpdated)
                                    {
                                        pointCollection.UpdatePoint(j, vertex);
                                        geometryWasUpdated = true;
                                    }
                                }
                            }
                        }

                        if (geometryWasUpdated)
                        {
                            shape.Simplify<IGeometry>(true);
                            feature.Shape = shape;
                            cursor.UpdateCurrent();
                            geometryHadBeenSnapped = true;
                        }

                        shareCoverer.Step();
                    }
                }
            }

            return geometryHadBeenSnapped;
        }

        /// <summary>
        /// Records the midpoint of a vertex and its snap partner. It either registers the OID with
        /// an existing midpoint within the class's XY tolerance, or adds a new midpoint target.
        /// </summary>
        private void AddAveragePointToSpatialIndexIfNotExists(IPoint origPoint, IPoint snapPoint, int oid, double featureClassTolerance, double snapTolerance, SimpleSpatialIndex<SnapTarget> averagePointIndex)
        {
            // For example, a vertex at (0,0) and a partner at (2,0) give (1,0).
            IPoint pointForSpatialIndex = new PointClass {X = 0.5 * (origPoint.X + snapPoint.X), Y = 0.5 * (origPoint.Y + snapPoint.Y)};

            // The query uses the midpoint itself, and the stored envelopes are grown by
            // snapTolerance, so existing midpoints nearby are returned as candidates.
            foreach (SnapTarget snapTarget in averagePointIndex.GetPotentiallyIntersectingGeometries(pointForSpatialIndex))
            {
                if (GeometryUtils.GetDistanceBetweenTwoPoints(((IPointCollection)snapTarget.Geometry).Point[0], pointForSpatialIndex) < featureClassTolerance)
                {
                    snapTarget.AddSnappingFeatureOid(oid);
                    return; // Average point already exists within distance
                }
            }

            // Midpoints are stored as one-point multipoints so that FindSnapPoint can read them as
            // point collections like any other target.
            var multiPoint = new MultipointClass();
            object before = Type.Missing;
            object after = Type.Missing;
            multiPoint.AddPoint(pointForSpatialIndex, ref before, ref after);
            // An OID of -1 never matches the excluded OID check, since that check only runs for
            // values of 0 and above.
            var snapTargetWithOid = new SnapTarget(multiPoint, -1, snapTolerance);
            snapTargetWithOid.AddSnappingFeatureOid(oid);
            averagePointIndex.AddGeometry(snapTargetWithOid);
        }

        /// <summary>
        /// Moves the point in place to the nearest qualifying target vertex. It returns whether the
        /// point moved, and the caller must write the point back into its collection.
        /// </summary>
        private bool SnapPoint(IPoint point, SimpleSpatialIndex<SnapTarget> spatialIndex, double snapTolerance, bool requiresMultipleSnappingFeatuures)
        {
            // An excluded OID of -1 means no target is skipped by OID.
            IPoint snapPoint = FindSnapPoint(point, spatialIndex, snapTolerance, -1, requiresMultipleSnappingFeatuures);

            if (snapPoint == null) { return false; }

            // Only X and Y are copied; any other coordinate of the point keeps its value.
            point.X = snapPoint.X;
            point.Y = snapPoint.Y;

            return true;
        }

        /// <summary>
        /// Returns the nearest vertex of any candidate target that lies strictly closer than
        /// snapTolerance. It returns null when there is none, or when the nearest one already sits
        /// at exactly the same X and Y.
        /// </summary>
        private IPoint FindSnapPoint(IPoint point, SimpleSpatialIndex<SnapTarget> spatialIndex, double snapTolerance, int excludedOid, bool requiresMulitpleSnappingFeatures)
        {
            // The index only narrows the search by envelopes; the real distance test happens
            // below.
            List<SnapTarget> pointsInTolerance = spatialIndex.GetPotentiallyIntersectingGeometries(point);
            double minDistance = double.MaxValue;
            int minSnapTargetNr = -1;
            int minSnapTargetPointNr = -1;

            for (int i = 0; i < pointsInTolerance.Count; i++)
            {
                SnapTarget potentialSnapTarget = pointsInTolerance[i];
                // Skips the target of the feature being examined, so a feature does not snap to
                // itself.
                if (excludedOid >= 0 && potentialSnapTarget.Oid == excludedOid) { continue; }
                // With mutual snapping, a midpoint registered by fewer than two features is not a
                // valid destination.
                if (requiresMulitpleSnappingFeatures && potentialSnapTarget.SnappingFeatureCount < 2) { continue; }

                var points = (IPointCollection)potentialSnapTarget.Geometry;

                for (int j = 0; j < points.PointCount; j++)
                {
                    IPoint snapPoint = points.Point[j];
                    double newDistance = GeometryUtils.GetDistanceBetweenTwoPoints(point, snapPoint);

                    // The strict comparison keeps the first of several equally distant vertices.
                    if (newDistance < minDistance)
                    {
                        minDistance = newDistance;
                        minSnapTargetPointNr = j;
                        minSnapTargetNr = i;
                    }
                }
            }

            // The test is strict: a vertex exactly snapTolerance away is not used.
            if (minSnapTargetNr >= 0 && minSnapTargetPointNr >= 0 && minDistance < snapTolerance)
            {
                IPoint snapPoint = ((IPointCollection)pointsInTolerance[minSnapTargetNr].Geometry).Point[minSnapTargetPointNr];

                // An identical position is reported as no snap, so callers count a vertex as moved
                // only when it really changed.
                if (snapPoint.X != point.X || snapPoint.Y != point.Y)
                {
                    return snapPoint;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the nearest point on another feature's curve. It only returns it when the distance
        /// lies between the XY tolerance and snapTolerance, and it gives the owning OID through
        /// oidOfCurve.
        /// </summary>
        private IPoint FindSnapPointOnCurve(IPoint point, SimpleSpatialIndex<SnapTarget> spatialIndex, double snapTolerance, int excludedOid, out int oidOfCurve)
        {
            List<SnapTarget> curvesInTolerance = spatialIndex.GetPotentiallyIntersectingGeometries(point);
            double minDistance = double.MaxValue;
            int minSnapTargetNr = -1;
            IPoint minSnapPoint = null;
            int minSnapOid = -1;
            oidOfCurve = -1;

            // Points within this tolerance already lie on the curve and need no new vertex.
            double tolerance = ((ISpatialReferenceTolerance)point.SpatialReference).XYTolerance;
            for (int i = 0; i < curvesInTolerance.Count; i++)
            {
                SnapTarget potentialSnapTarget = curvesInTolerance[i];
                if (excludedOid >= 0 && potentialSnapTarget.Oid == excludedOid) { continue; }

                var curve = (ICurve)potentialSnapTarget.Geometry;
                // A fresh point with the input's spatial reference is handed to GetDistanceToCurve
                // and kept as the snap location when its distance is the smallest.
                IPoint snapPoint = GeometryUtils.CreatePoint(0, 0);
                snapPoint.SpatialReference = point.SpatialReference;

                // Each candidate gets its own point object, so keeping one as the current best is
                // not overwritten by the next candidate.
                double newDistance = GeometryUtils.GetDistanceToCurve(curve, point, snapPoint);

                if (newDistance < minDistance)
                {
                    minDistance = newDistance;
                    minSnapTargetNr = i;
                    minSnapPoint = snapPoint;
                    minSnapOid = potentialSnapTarget.Oid;
                }
            }

            // With an XY tolerance of 0.001 and a snapTolerance of 0.5, a distance of 0.2 returns
            // the point, while 0.0005 returns null because the vertex is already on the line.
            if (minSnapTargetNr >= 0 && minDistance < snapTolerance && minDistance > tolerance)
            {
                oidOfCurve = minSnapOid;
                return minSnapPoint;
            }

            return null;
        }

        /// <summary>
        /// Builds the index of one SnapTarget per feature that has a geometry, with envelopes grown
        /// by snapTolerance. The progress bar is initialised to the class's feature count.
        /// </summary>
        private SimpleSpatialIndex<SnapTarget> CreateSpatialIndexForFeatureClass(IFeatureClass featureClass, double snapTolerance, IFogProgressBar progressBar)
        {
            var pointCollection = new SimpleSpatialIndex<SnapTarget>(SPATIAL_INDEX_GRID_SIZE);
            // The step count covers every feature, including those skipped below for empty shapes.
            progressBar.Initialize(Resources.SNAP, featureClass.FeatureCount(null));

            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, null, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    // Features without a shape, or with an empty one, become no target and do not
                    // advance the progress.
                    if (feature.Shape.IsNullOrEmpty()) { continue; }

                    IGeometry shape = feature.ShapeCopy;
                    var point = shape as IPoint;

                    if (point != null) // A single point is wrapped into a multipoint so that all snap targets are point collections
                    {
                        var multiPoint = new MultipointClass();
                        object before = Type.Missing;
                        object after = Type.Missing;
                        multiPoint.AddPoint(point, ref before, ref after);
                        pointCollection.AddGeometry(new SnapTarget(multiPoint, feature.OID, snapTolerance));
                    }
                    else
                    {
                        // Lines, polygons and multipoints are stored as they are; the search
                        // routines cast them to a point collection or to a curve.
                        pointCollection.AddGeometry(new SnapTarget(shape, feature.OID, snapTolerance));
                    }

                    progressBar.Step();
                }
            }

            return pointCollection;
        }

        #region Internals

        /// <summary>
        /// Index entry for one feature or one averaged point. It carries the geometry, the source
        /// OID and an envelope grown by the tolerance, so a box query by a vertex finds every
        /// target within that distance.
        /// </summary>
        private class SnapTarget : IExtentProvider
        {
            /// <summary>
            /// Distinct OIDs of the features that snapped to this target; only used for the
            /// midpoint targets of mutual snapping.
            /// </summary>
            private readonly HashSet<int> m_registeredSnappingFeatures;

            public IEnvelope Envelope { get; }

            public int Oid { get; }

            public IGeometry Geometry { get; }

            /// <summary>
            /// Counts distinct features, because adding the same OID twice does not change the set.
            /// </summary>
            public int SnappingFeatureCount => m_registeredSnappingFeatures.Count;

            /// <summary>
            /// The geometry is kept by reference, and the envelope is computed once here.
            /// </summary>
            public SnapTarget(IGeometry geometry, int oid, double tolerance)
            {
                Geometry = geometry;
                Oid = oid;
                m_registeredSnappingFeatures = new HashSet<int>();

                // For example, a box from (10,10) to (20,20) with a tolerance of 0.5 becomes
                // (9.5,9.5) to (20.5,20.5).
                IEnvelope extendedEnvelope = geometry.Envelope;
                extendedEnvelope.XMin -= tolerance;
                extendedEnvelope.YMin -= tolerance;
                extendedEnvelope.XMax += tolerance;
                extendedEnvelope.YMax += tolerance;

                Envelope = extendedEnvelope;
            }

            public void AddSnappingFeatureOid(int oid)
            {
                m_registeredSnappingFeatures.Add(oid);
            }
        }

        /// <summary>
        /// Index entry for one segment of a single geometry, used to find segments whose boxes
        /// overlap.
        /// </summary>
        private class SegmentForSpatialIndex : IExtentProvider
        {
            public SegmentForSpatialIndex(ISegment segment)
            {
                Segment = segment;
            }

            public ISegment Segment { get; }

            /// <summary>
            /// The envelope is not grown, so the index only returns segments whose boxes actually
            /// overlap.
            /// </summary>
            public IEnvelope Envelope => Segment.Envelope;
        }

        #endregion
    }
}
