/*
 * Inserts a renamed, relocated copy of each intermediate manhole on a network path and reconnects
 * the path's pipes to those copies. DuplicateManholes opens an edit operation on the manholes'
 * workspace and reads existing manhole ids through CollectManholeOidAndIdCorrespondence, so that
 * GetFreeName can avoid taken names. It places each copy with GetDuplicatedManholeLocation, then
 * rewrites each pipe's from/to ids and end vertices through an update cursor. Dictionaries keyed
 * by the original manhole id carry data from the insert phase to the pipe phase. Any exception
 * aborts the edit and is rethrown.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Geometry;
using FOG.Common.Properties;
using FOG.Interfaces;
using System;
using System.Collections.Generic;

namespace FOG.Project.Network
{
    /// <summary>
    /// Structure must be set before DuplicateManholes is called, because every feature class and
    /// field lookup goes through it.
    /// </summary>
    internal class FogManholeDuplicator
    {
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Going by the indices used below, pipe i-1 enters manhole i and pipe i leaves it. A path
        /// with fewer than three manholes inserts nothing, but its pipes are still queried and
        /// rewritten.
        /// </summary>
        public void DuplicateManholes(IFogNetworkPath pathSelection)
        {
            // Declared outside the try so the catch block can abort an edit that has already
            // started.
            FogWorkspaceEditingOperation ws = null;
            try
            {
                // simple data
                IFogElement fogManholes = Structure[StructureConstants.Manholes.ELEMENT_NAME];
                IFeatureClass fcManholes = fogManholes.ESRIFeatureClass;
                // Field indices are resolved once up front; the manhole id and shape indices serve
                // both the new feature buffer and the original manhole row.
                int fcManholesManholeIdIdx = fogManholes.Fields.FindESRIIndex(StructureConstants.Manholes.MANHOLE_ID);
                int fcManholesShapeIdx = fcManholes.FindField(fcManholes.ShapeFieldName);
                // update cursor data
                IFogElement fogPipes = Structure[StructureConstants.Pipes.ELEMENT_NAME];
                IFeatureClass fcPipes = fogPipes.ESRIFeatureClass;
                int fcPipesPipeIdIdx = fogPipes.Fields.FindESRIIndex(StructureConstants.Pipes.PIPE_ID);
                // Field names are kept alongside indices because the query filter below needs
                // names for its subfields and where clause.
                string fcPipesPipeIdFieldName = fogPipes.Fields.FindESRIName(StructureConstants.Pipes.PIPE_ID);

                int fcPipesFromManholeIdIdx = fogPipes.Fields.FindESRIIndex(StructureConstants.Pipes.FROM_MANHOLE_ID);
                string fcPipesFromManholeIdFieldName = fogPipes.Fields.FindESRIName(StructureConstants.Pipes.FROM_MANHOLE_ID);

                int fcPipesToManholeIdIdx = fogPipes.Fields.FindESRIIndex(StructureConstants.Pipes.TO_MANHOLE_ID);
                string fcPipesToManholeIdFieldName = fogPipes.Fields.FindESRIName(StructureConstants.Pipes.TO_MANHOLE_ID);

                int fcPipesShapeIdx = fcPipes.FindField(fcPipes.ShapeFieldName);

                ws = FogWorkspaceEditingOperation.Create(fogManholes.Workspace);
                ws.StartEditing();

                // get all the exisint manholes 
                Dictionary<string, int> oidCorr = CollectManholeOidAndIdCorrespondence();
                // creating name and id correspondence for missing manholes
                Dictionary<string, string> nameAndIdOldToNew = new Dictionary<string, string>();
                // keeping new manhole location
                Dictionary<string, IPoint> locationOld = new Dictionary<string, IPoint>();
                // keeping original manhole location
                Dictionary<string, IPoint> locationOriginal = new Dictionary<string, IPoint>();
                // Holds the previous duplicate's position so the next placement can check which
                // side of its pipe it lands on.
                IPoint lastGeneratedGeometry = null;
                // INSERT CURSOR
                using (FOGCursor manholeCursor = FOGCursor.MakeInsertCursor(fcManholes, true))
                {
                    // Skips the first and last manholes; for example, a path of 5 manholes
                    // processes indices 1, 2 and 3.
                    for (int i = 1; i < pathSelection.Manholes.Count - 1; i++)
                    {
                        // we are processing only intermediary manholes, (those at index 0 and last can't be missing by definition
                        IFogNetworkPathManhole manhole = pathSelection.Manholes[i];
                        IFogNetworkPathPipe from = pathSelection.Pipes[i - 1];
                        IFogNetworkPathPipe to = pathSelection.Pipes[i];
                        if (!(manhole is IFogRowAssociated) || ((IFogRowAssociated)manhole).Row == null
                            || !(to is IFogRowAssociated) || ((IFogRowAssociated)to).Row == null
                            || !(from is IFogRowAssociated) || ((IFogRowAssociated)from).Row == null)
                        {
                            throw new Exception("Input data must be associated with feature/row data");
                        }
                        IFogRow fromPipeMissingManholeRow = ((IFogRowProvider)manhole).Row;
                        IFogRow fromPipeRow = ((IFogRowProvider)from).Row;
                        IFogRow toPipeRow = ((IFogRowProvider)to).Row;

                        IFeatureBuffer buffer = fcManholes.CreateFeatureBuffer();
                        // The buffer starts with all of the original manhole's values; only the id
                        // and shape are overwritten afterwards.
                        fromPipeMissingManholeRow.ToRowBuffer(buffer);
                        string existingId = fromPipeMissingManholeRow.GetRowValue<string>(StructureConstants.Manholes.MANHOLE_ID);
                        if (existingId == null)
                        {
                            throw new Exception("Operation can't be performed on the manhole with <null> ID");
                        }
                        // modify its ID
                        string newId = MANHOLE_NAME_PREFIX + existingId;
                        newId = GetFreeName(newId, oidCorr);
                        // These three dictionaries are keyed by the original id and filled
                        // together, so a key in locationOriginal guarantees matching entries in
                        // the other two.
                        nameAndIdOldToNew[existingId] = newId;
                        GdbUtils.SetRowValue(buffer, fcManholesManholeIdIdx, newId);
                        IPoint existingLocation = fromPipeMissingManholeRow.GetValue(fcManholesShapeIdx) as IPoint;
                        // the initial place is exactly where the manhole is currently located, so a better place must be found
                        // that doesn't match with an original position as well
                        IPoint newLocation = GetDuplicatedManholeLocation(existingLocation,
                            fromPipeRow.GetValue(fcPipesShapeIdx) as IPolyline,
                            toPipeRow.GetValue(fcPipesShapeIdx) as IPolyline,
                            lastGeneratedGeometry);
                        GdbUtils.SetRowValue(buffer, fcManholesShapeIdx, newLocation);
                        // locationOld holds where pipe vertices must move to; locationOriginal is
                        // used only to decide which pipe end touched the original manhole.
                        locationOld[existingId] = GeometryUtils.CreateCopy(newLocation);
                        locationOriginal[existingId] = GeometryUtils.CreateCopy(existingLocation);
                        lastGeneratedGeometry = newLocation;
                        manholeCursor.InsertFeature(buffer);
                    }
                }
                // PIPE DATA MODIFICATION
                string pipeQueryStringRest = string.Empty;
                // Every path pipe must carry a row; its pipe id is added to a SQL IN list.
                for (int i = 0; i < pathSelection.Pipes.Count; i++)
                {
                    IFogNetworkPathPipe pipe = pathSelection.Pipes[i];
                    if (!(pipe is IFogRowProvider) || ((IFogRowProvider)pipe).Row == null)
                    {
                        throw new Exception("Input data must be associated with feature/row data");
                    }
                    string separator = string.IsNullOrEmpty(pipeQueryStringRest) ? "'{0}'" : ",'{0}'";
                    // Single quotes are doubled for SQL literals; for example, ids A and O'B
                    // produce 'A','O''B'.
                    pipeQueryStringRest += string.Format(separator, Convert.ToString(((IFogRowProvider)pipe).Row.GetValue(fcPipesPipeIdIdx)).Replace("'", "''"));
                }
                // do the cursor update
                for (int i = 0; i < pathSelection.Pipes.Count; i++)
                {

                    // The filter limits fetched fields to OID, shape, pipe id and the two manhole
                    // ids, and limits rows to the collected pipe ids.
                    IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(fcPipes.OIDFieldName, fcPipes.ShapeFieldName, fcPipesPipeIdFieldName,
                        fcPipesFromManholeIdFieldName, fcPipesToManholeIdFieldName),
                        String.Format("{0} IN ({1})", fcPipesPipeIdFieldName, pipeQueryStringRest));

                    using (FOGCursor pipeCursor = FOGCursor.MakeUpdateCursor(fcPipes, queryFilter))
                    {
                        foreach (IFeature row in pipeCursor.Features)
                        {
                            // retrieve pipe parameterss
                            string fromId = GdbUtils.GetRowValue(row, fcPipesFromManholeIdIdx) as string;
                            string toId = GdbUtils.GetRowValue(row, fcPipesToManholeIdIdx) as string;
                            // The shape is edited through its point collection view and then
                            // written back as a whole.
                            IPolyline polyline = (IPolyline)row.ShapeCopy;
                            IPointCollection pointCollection = (IPointCollection)polyline;

                            // Throwing here ends in the catch block, which aborts the whole edit,
                            // including manholes already inserted.
                            if (String.IsNullOrEmpty(fromId) || String.IsNullOrEmpty(toId))
                            {
                                throw new Exception("Pipe data must have from and to manholes information for this functionality");
                            }
                            // Remembers which way the pipe is digitized relative to its from
                            // manhole, so the to side can reuse that answer.
                            bool? fromEndpoint = null;
                            // is from manhole missing?
                            IPoint geometry;
                            if (locationOriginal.TryGetValue(fromId, out geometry))
                            {
                                // Redirects the pipe to the duplicate; the original location
                                // decides whether vertex 0 or the last vertex belongs to the from
                                // manhole.
                                GdbUtils.SetRowValue(row, fcPipesFromManholeIdIdx, nameAndIdOldToNew[fromId]);
                                // determine which end point of the pipe is close to the manhole
                                fromEndpoint = (GeometryUtils.GetDistanceBetweenTwoPoints(geometry, polyline.FromPoint) <
                                     GeometryUtils.GetDistanceBetweenTwoPoints(geometry, polyline.ToPoint));
                                // Example: if the original from manhole lies nearer the polyline's
                                // FromPoint, vertex 0 moves; otherwise, for a pipe digitized
                                // against its logical direction, the last vertex moves.
                                if (fromEndpoint.HasValue && fromEndpoint.Value == true)
                                {
                                    pointCollection.UpdatePoint(0, locationOld[fromId]);
                                }
                                else
                                {
                                    pointCollection.UpdatePoint(pointCollection.PointCount - 1, locationOld[fromId]);
                                }
                            }
                            // is to manhole missing?
                            if (locationOriginal.TryGetValue(toId, out geometry))
                            {
                                GdbUtils.SetRowValue(row, fcPipesToManholeIdIdx, nameAndIdOldToNew[toId]);
                                // If only the to manhole is duplicated, orientation is computed
                                // from it instead: true means it sits nearer ToPoint.
                                if (!fromEndpoint.HasValue)
                                {
                                    fromEndpoint = (GeometryUtils.GetDistanceBetweenTwoPoints(geometry, polyline.FromPoint) >
                                         GeometryUtils.GetDistanceBetweenTwoPoints(geometry, polyline.ToPoint));
                                }

                                // With true, the pipe's end vertex belongs to the to manhole;
                                // otherwise its start vertex does.
                                if (fromEndpoint.HasValue && fromEndpoint.Value == true)
                                {
                                    pointCollection.UpdatePoint(pointCollection.PointCount - 1, locationOld[toId]);
                                }
                                else
                                {
                                    pointCollection.UpdatePoint(0, locationOld[toId]);
                                }
                            }
                            // update pipe geometry
                            row.Shape = polyline;
                            // update the row with the new points
                            pipeCursor.UpdateCurrent();
                        }
                    }
                }
                // save the changes
                ws.StopEditing(Resources.DUPLICATE_MANHOLES);
            }
            catch (Exception)
            {
                if (ws != null)
                {
                    ws.AbortEditing();
                }
                // A bare throw keeps the original stack trace after the edit is aborted.
                throw;
            }
        }

        /// <summary>
        /// Maps each non-null manhole id to its OID over all manholes; with duplicate ids, the last
        /// row read wins. The callers use only the keys.
        /// </summary>
        private Dictionary<string, int> CollectManholeOidAndIdCorrespondence()
        {
            IFogElement fogManholes = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            Dictionary<string, int> result = new Dictionary<string, int>();
            // An empty where clause selects every manhole row.
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(fogManholes, true, false, StructureConstants.Manholes.MANHOLE_ID), String.Empty);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(fogManholes.ESRIFeatureClass, queryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string id = fogManholes.GetRowValue<string>(row, StructureConstants.Manholes.MANHOLE_ID);
                    if (id != null)
                    {
                        result[id] = (int)row.OID;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Places the duplicate 5 meters from the original manhole along the bisector of the angle
        /// formed by the vertices adjacent to it on the two pipes.
        /// </summary>
        private static IPoint GetDuplicatedManholeLocation(IPoint originalLocation, IPolyline toPipe, IPolyline fromPipe, IPoint preceedingPoint)
        {
            fromPipe = GeometryUtils.CreateCopy(fromPipe);
            toPipe = GeometryUtils.CreateCopy(toPipe);
            // Five meters converted into the units of the manhole's spatial reference; this is the
            // bisector length and so the offset of the duplicate.
            double maximumAllowedDistance = GeometryUtils.GetDistanceFromMeters(originalLocation.SpatialReference, 5);
            // find last internal point from the "from Pipe"
            if (GeometryUtils.GetDistanceBetweenTwoPoints(fromPipe.FromPoint, originalLocation) < GeometryUtils.GetDistanceBetweenTwoPoints(fromPipe.ToPoint, originalLocation))
            {
                fromPipe.ReverseOrientation();
            }
            IPoint fp = ((IPointCollection)fromPipe).get_Point(((IPointCollection)fromPipe).PointCount - 2);
            // find second point of the toPipe
            if (GeometryUtils.GetDistanceBetweenTwoPoints(toPipe.FromPoint, originalLocation) > GeometryUtils.GetDistanceBetweenTwoPoints(toPipe.ToPoint, originalLocation))
            {
                toPipe.ReverseOrientation();
            }
            IPoint tp = ((IPointCollection)toPipe).get_Point(1);
            // given three points comprising a U shape, we are creating the line forming angle bisector
            IConstructLine construct = new LineClass();
            // The constructed line starts at the original location; true selects the acute-angle
            // side, and its end point becomes the duplicate position.
            construct.ConstructAngleBisector(fp, originalLocation, tp, maximumAllowedDistance, true);
            IPoint result = ((ILine)construct).ToPoint;
            // here we need to check, if from new position, there are no intersections with any of the two lines we have created - if this is the case, then take the second option that is on the other side of the U shape
            if (preceedingPoint != null)
            {
                // The test line runs between toPipe's two endpoints, which may differ from its
                // vertices if it has bends.
                GeometryLine checkLine = new GeometryLine(toPipe.FromPoint.X, toPipe.FromPoint.Y, toPipe.ToPoint.X, toPipe.ToPoint.Y);
                // If the new point and the previous duplicate fall on opposite sides, the bisector
                // is rebuilt on the other angle so that consecutive duplicates stay on one side.
                if (checkLine.SeparatesTwoPoints(result.X, result.Y, preceedingPoint.X, preceedingPoint.Y))
                {
                    // this is the same thing once again, save that we are placing construct buildge on the other side of the geometry
                    construct = new LineClass();
                    construct.ConstructAngleBisector(fp, originalLocation, tp, maximumAllowedDistance, false);
                    result = ((ILine)construct).ToPoint;
                }
            }
            return result;
        }

        /// <summary>
        /// Tries baseName, then baseName_1, baseName_2 and so on, returning the first name not
        /// present as a key in checker.
        /// </summary>
        private static string GetFreeName<T>(string baseName, IDictionary<string, T> checker)
        {
            string result = baseName;
            int counter = 0;
            while (checker.ContainsKey(result))
            {
                counter++;
                result = baseName + "_" + counter;
            }
            return result;
        }

        /// <summary>
        /// Prefixed to the original manhole id to form the duplicate's id.
        /// </summary>
        private const string MANHOLE_NAME_PREFIX = "Dup_";
    }
}
