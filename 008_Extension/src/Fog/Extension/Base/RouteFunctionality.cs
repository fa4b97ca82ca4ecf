/*
 * Builds a route selection across the manhole and pipe layers one click at a time. The OIDs chosen
 * so far are kept on two stacks and mirrored in the layers' selection sets. PerformStep is the
 * entry point: with an empty manhole stack, a click seeds the route with the single manhole under
 * the shape. Later clicks rank the candidates from CollectStepSelectionCandidates by angle, then
 * add a pipe and manhole, add only a pipe, or pop the last step. A selection change event from the
 * active view empties both stacks and resets the project's RoutingSelection, and ClearSelection
 * also clears and redraws both layers. Dispose unsubscribes from the event and drops every
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Diagnostics;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.ArcGisSystem;

using FOG.Interfaces;
using FOG.Extension.Properties;

namespace FOG.Extension.Base
{
    /// <summary>
    /// Класс обернет все методы, необходимые для Route команды в редакторе сети
    /// </summary>
    public sealed partial class RouteFunctionality
    {
        /// <summary>
        /// One candidate step, made of a pipe and a manhole with their shapes. Dispose releases
        /// both COM shapes, so a candidate's shapes cannot be used once it has been disposed.
        /// </summary>
        private class NewSelectionOption : IDisposable
        {
            /// <summary>
            /// Ranking key: SelectMostApproperiateCandidateForStepSelection keeps the smallest
            /// absolute value and rejects anything beyond ±π/2.
            /// </summary>
            public double Angle { get; set; }

            public int ManholeOid { get; set; }

            public IPoint ManholeShape { get; set; }

            public int PipeOid { get; set; }

            public IPolyline PipeShape { get; set; }

            public NewSelectionOption() { }

            public void Dispose()
            {
                CommonUtils.ReleaseComObjects(ManholeShape, PipeShape);
            }
        }

  
        private IFogProject m_project = null;

        private ApplicationContext m_appContext = null;

        /// <summary>
        /// Element, layer and class for manholes and pipes are resolved once in the constructor,
        /// reused by every selection call, and set to null in Dispose.
        /// </summary>
        private IFogElement m_manholeElement = null;
        private IFeatureLayer m_manholeFeatureLayer = null;
        private IFeatureClass m_manholeFeatureClass = null;

        private IFogElement m_pipeElement = null;
        private IFeatureLayer m_pipeFeatureLayer = null;
        private IFeatureClass m_pipeFeatureClass = null;

        /// <summary>
        /// The top of each stack is the latest step. A manhole can occur more than once in the
        /// manhole stack when a route returns to an earlier manhole, which TryDeselectPreviousStep
        /// has to account for.
        /// </summary>
        private Stack<int> m_selectedManholeOids = new Stack<int>();

        private Stack<int> m_selectedPipeOids = new Stack<int>();

        /// <summary>
        /// A shared zero-length result returned by the OID array properties once Dispose has set
        /// the stacks to null.
        /// </summary>
        readonly int[] m_emptyArray = new int[0];

        /// <summary>
        /// Конструктор класса, в котором будет осуществляться инициализация
        /// переменных for internal use
        /// </summary>
        public RouteFunctionality(IFogProject project)
        {
            // A null project leaves every other field null and subscribes to no event, and
            // PerformStep then returns 0 without doing anything.
            m_project = project;

            if (m_project != null)
            {
                m_appContext = new ApplicationContext(m_project.ConfigurationManager.Application);

                SetupEvents();

                // Both elements are looked up by their fixed structure names, and their layer and
                // class are cached from them.
                m_manholeElement = m_project.Structure[StructureConstants.Manholes.ELEMENT_NAME];
                m_manholeFeatureLayer = m_manholeElement.ESRIFeatureLayer;
                m_manholeFeatureClass = m_manholeElement.ESRIFeatureClass;

                m_pipeElement = m_project.Structure[StructureConstants.Pipes.ELEMENT_NAME];
                m_pipeFeatureLayer = m_pipeElement.ESRIFeatureLayer;
                m_pipeFeatureClass = m_pipeElement.ESRIFeatureClass;
            }
        }

        /// <summary>
        /// Track the OIDs of selected manholes and pipes
        /// </summary>
        public int LastSelectedManholeOID
        {
            get
            {
                // -1 means no manhole has been chosen yet, which PerformStep reads as the cue to
                // look for a first manhole.
                if (m_selectedManholeOids == null || m_selectedManholeOids.Count <= 0)
                    return -1;
                return m_selectedManholeOids.Peek();
            }
        }

        public int LastSelectedPipeOID
        {
            get
            {
                // -1 here means no pipe has been added yet, which is also the case right after
                // only the first manhole has been chosen.
                if (m_selectedPipeOids == null || m_selectedPipeOids.Count <= 0)
                    return -1;
                return m_selectedPipeOids.Peek();
            }
        }

        public int[] SelectedManholeOIDs
        {
            get
            {
                var arr = m_emptyArray;
                if (m_selectedManholeOids != null)
                {
                    // Stack.ToArray lists the top first, so reversing gives click order. For
                    // example, pushes 5, 8, 12 give {12, 8, 5}, which is reversed to {5, 8, 12}.
                    arr = m_selectedManholeOids.ToArray();
                    Array.Reverse(arr);
                }
                return arr;
            }
        }

        public int[] SelectedPipeOIDs
        {
            get
            {
                var arr = m_emptyArray;
                if (m_selectedPipeOids != null)
                {
                    // The same reversal as for manholes, so the oldest pipe comes first.
                    arr = m_selectedPipeOids.ToArray();
                    Array.Reverse(arr);
                }
                return arr;
            }
        }

        private void SetupEvents()
        {
            try
            {
                if (m_project != null)
                {
                    // Subscribed once for each instance. RemoveEvents detaches the same method
                    // when Dispose runs.
                    m_project.ConfigurationManager.Extension.ActiveViewEvents.SelectionChanged += new IFOGActiveViewEvents_SelectionChangedEventHandler(OnActiveViewSelectionChanged);
                }
            }
            catch (Exception)
            {
            }
        }

        private void RemoveEvents()
        {
            try
            {
                if (m_project != null)
                {
                    // A newly created delegate still removes the earlier subscription, because
                    // delegates compare equal when their target and method match.
                    m_project.ConfigurationManager.Extension.ActiveViewEvents.SelectionChanged -= new IFOGActiveViewEvents_SelectionChangedEventHandler(OnActiveViewSelectionChanged);
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnActiveViewSelectionChanged()
        {
            try
            {
                if (m_project != null)
                {
                    // The route state is dropped both from the local stacks and from the project's
                    // RoutingSelection, so the next PerformStep starts again with a first manhole.
                    // The layers' map selections are left as they are.
                    m_selectedManholeOids.Clear();
                    m_selectedPipeOids.Clear();
                    if (m_project.Structure != null)
                    {
                        m_project.Structure.ObjectGroupFactory.RoutingSelection.FirstSelectedManholeOid = -1;
                        m_project.Structure.ObjectGroupFactory.RoutingSelection.SelectedManholeOids = null;
                        m_project.Structure.ObjectGroupFactory.RoutingSelection.SelectedPipeOids = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike the event handler, this also clears and redraws the selections of both layers. It
        /// needs a non-null project and Structure.
        /// </summary>
        public void ClearSelection()
        {
            m_selectedManholeOids.Clear();
            m_selectedPipeOids.Clear();
            m_project.Structure.ObjectGroupFactory.RoutingSelection.FirstSelectedManholeOid = -1;
            m_project.Structure.ObjectGroupFactory.RoutingSelection.SelectedManholeOids = null;
            m_project.Structure.ObjectGroupFactory.RoutingSelection.SelectedPipeOids = null;

            m_appContext.DefaultMapContext.ClearSelection(m_pipeFeatureLayer);
            m_appContext.DefaultMapContext.ClearSelection(m_manholeFeatureLayer);

            m_appContext.DefaultMapContext.Refresh(m_pipeFeatureLayer, esriViewDrawPhase.esriViewGeoSelection);
            m_appContext.DefaultMapContext.Refresh(m_manholeFeatureLayer, esriViewDrawPhase.esriViewGeoSelection);
        }

        /// <summary>
        /// Returns 1 when a step was added, -1 when the last step was removed, and 0 otherwise,
        /// including the first-manhole click. A previousStepType above zero blocks a removal in
        /// TryDeselectPreviousStep, so passing back the previous result prevents an undo directly
        /// after an addition.
        /// </summary>
        public int PerformStep(IGeometry selection, int previousStepType)
        {
            int retStepType = 0;

            if (m_project == null)
                return retStepType;

            // The caller's geometry is copied so that the calibration below does not change it.
            // The copy and the center point are released before returning.
            selection = GeometryUtils.CreateCopy(selection);
            IEnvelope clickedPointMBR = selection.Envelope;
            // Step decisions use only the center of the shape's envelope. The full shape is used
            // only in the search for the first manhole.
            IPoint center = GeometryUtils.GetCenterPoint(clickedPointMBR);
            CommonUtils.ReleaseComObject(clickedPointMBR);

            GeometryUtils.Calibrate(selection, m_manholeElement.ESRISpatialReference);

            if (LastSelectedManholeOID < 0)
                SelectFirstManhole(selection);
            else
                retStepType = AddNewSegmentToSelection(center, previousStepType);

            // The envelope was already released above, so only the center and the copied shape
            // remain to release here.
            CommonUtils.ReleaseComObjects(center, selection);
            return retStepType;
        }

        /// <summary>
        /// Performs main functionality of addition of new segment into selection.
        /// Method finds manholes within specified bounds, then collects all information
        /// about segments available for joining into selection (angles, and so on).
        /// After that method performs selection of segment (pipe + manhole).
        /// </summary>
        /// <param name="center"></param>
        private int AddNewSegmentToSelection(IPoint center, int previousStepType)
        {
            int retStepType = 0;
            // Distances are measured in the clicked point's spatial reference, and the last
            // manhole's shape copy is projected into it.
            ISpatialReference spatRef = center.SpatialReference;

            // If the last manhole no longer exists or has an empty shape, no branch runs and 0 is
            // returned.
            IFeature lastSelectedManhole = GdbUtils.GetFeature(m_manholeFeatureClass, LastSelectedManholeOID);
            IPoint lastSelectedManholeGeometry;

            if (lastSelectedManhole != null && !GeometryUtils.IsNullOrEmpty(lastSelectedManhole.Shape))
            {
                // Candidates are gathered using the manhole's ID field value, not its OID.
                string lastSelectedManholeID = (string)GdbUtils.GetRowValue((IRowBuffer)lastSelectedManhole, m_manholeElement.Fields.IDField.ESRIIndex);
                lastSelectedManholeGeometry = (IPoint)GeometryUtils.Project(lastSelectedManhole.ShapeCopy, spatRef);

                IEnumerable<NewSelectionOption> item = CollectStepSelectionCandidates(center, lastSelectedManholeID, lastSelectedManholeGeometry);

                // This may be null when no candidate lies within ±π/2, and in that case the
                // selection stays unchanged.
                NewSelectionOption candidateToSelect = SelectMostApproperiateCandidateForStepSelection(item);

                if (candidateToSelect != null)
                {
                    // The branches depend on whether the candidate's manhole and pipe are already
                    // stacked. If neither is, both are added. If both are, the last step may be
                    // undone. If only the manhole is, just the pipe is added, for example a pipe
                    // leading back to an earlier manhole. A new manhole reached by a pipe that is
                    // already stacked matches no branch, so the result stays 0.
                    bool alreadyContainsManhole = m_selectedManholeOids.Contains(candidateToSelect.ManholeOid);
                    bool alreadyContainsPipe = m_selectedPipeOids.Contains(candidateToSelect.PipeOid);
                    if (!alreadyContainsManhole && !alreadyContainsPipe)
                    {
                        SelectNextStep(candidateToSelect);
                        retStepType = 1;
                    }
                    else if (alreadyContainsManhole && alreadyContainsPipe)
                    {
                        // The result is either -1 or 0, depending on where the click lies relative
                        // to the last step.
                        retStepType = TryDeselectPreviousStep(center, previousStepType, lastSelectedManhole, lastSelectedManholeGeometry, candidateToSelect);
                    }
                    else if (alreadyContainsManhole && !alreadyContainsPipe)
                    {
                        SelectNextStepWithManholeAlreadyInSelection(candidateToSelect);
                        retStepType = 1;
                    }
                }

                CommonUtils.ReleaseComObject(lastSelectedManholeGeometry);
                lastSelectedManholeGeometry = null;
                // Every candidate is disposed, including the chosen one, after its OIDs have been
                // copied to the stacks.
                foreach (NewSelectionOption option in item)
                {
                    option.Dispose();
                }
            }
            CommonUtils.ReleaseComObject(lastSelectedManhole);
            lastSelectedManhole = null;
            return retStepType;
        }

        private int TryDeselectPreviousStep(IPoint center, int previousStepType, IFeature lastManholeFeature, IPoint lastManholeGeometry, NewSelectionOption candidateToSelect)
        {
            // Two-point example: last manhole at (0,0), candidate manhole at (10,0), click at
            // (12,0). Then distanceToClicked is 12, which is more than 10. If previousStepType ≤ 0
            // and the candidate pipe is the top pipe, the last pair is popped and -1 is returned.
            int selectionResult = 0;
            double distanceToSelectedManhole = 0;
            // Need to find the distance between the secondary points of the pipe and manhole
            // in order to figure out if the primary point of the pipe is between them
            var pc = (IPointCollection)candidateToSelect.PipeShape;
            if (pc.PointCount > 2)
            {
                IPoint candidatePoint = null;
                // If the manhole is the start point of the pipe, we will use the second
                // to last point.  Otherwise, we will use the second point of the pipe
                if (GeometryUtils.Equals((IGeometry)pc.get_Point(0), (IGeometry)candidateToSelect.ManholeShape))
                    candidatePoint = pc.get_Point(pc.PointCount - 2);
                else
                    candidatePoint = pc.get_Point(1);

                IPoint startPoint = lastManholeGeometry;
                // For pipes with more than two vertices, the reference point is the vertex next to
                // the end that is not the candidate manhole, and the distance is measured from the
                // last manhole to that point.
                distanceToSelectedManhole = GeometryUtils.CreateLine(startPoint, candidatePoint).Length;
            }
            else
            {
                // For a two point pipe, this is a more simple check to see if the step is
                // within the selected manhole and pipe records
                IPoint startPoint = lastManholeGeometry;
                distanceToSelectedManhole = GeometryUtils.CreateLine(startPoint, candidateToSelect.ManholeShape).Length;
            }
            // The click is measured from the same last-manhole point, so the two distances can be
            // compared directly.
            double distanceToClicked = GeometryUtils.CreateLine(lastManholeGeometry, center).Length;
            
            // If the end point is behind the last segment in the Edit structure, deselect
            // the last structure pair
            if (distanceToClicked > distanceToSelectedManhole &&
                previousStepType <= 0 &&
                LastSelectedManholeOID == lastManholeFeature.OID && 
                LastSelectedPipeOID == candidateToSelect.PipeOid )
            {
                // Only remove the manhole if this is the only time it is in the record
                int manholeOccurenceInSelection = 0;
                // The whole stack is counted, so a manhole reached twice stays highlighted until
                // its last entry is popped.
                foreach (int oid in m_selectedManholeOids)
                {
                    if (LastSelectedManholeOID == oid)
                        manholeOccurenceInSelection += 1;
                } 
                if (manholeOccurenceInSelection == 1)
                    DeselectFeature(m_manholeFeatureLayer, LastSelectedManholeOID);

                // The stack entry is popped even when the feature stays highlighted, while the
                // pipe is both popped and deselected.
                m_selectedManholeOids.Pop();
                DeselectFeature(m_pipeFeatureLayer, m_selectedPipeOids.Pop());
                selectionResult = -1;
            }
            return selectionResult;
        }

        private void SelectNextStepWithManholeAlreadyInSelection(NewSelectionOption candidateToSelect)
        {
            // The manhole is already in the layer selection, so only the pipe is highlighted. The
            // manhole is pushed only when it differs from the top, so the same OID never appears
            // twice in a row.
            SelectFeature(m_pipeFeatureLayer, candidateToSelect.PipeOid);

            m_selectedPipeOids.Push(candidateToSelect.PipeOid);
            if(LastSelectedManholeOID != candidateToSelect.ManholeOid)
                m_selectedManholeOids.Push(candidateToSelect.ManholeOid);
        }

        private void SelectNextStep(NewSelectionOption candidateToSelect)
        {
            // Reached only when neither OID is stacked, so both are highlighted and pushed as a
            // new step. This method does not refresh the view.
            SelectFeature(m_pipeFeatureLayer, candidateToSelect.PipeOid);
            SelectFeature(m_manholeFeatureLayer, candidateToSelect.ManholeOid);

            m_selectedPipeOids.Push(candidateToSelect.PipeOid);
            m_selectedManholeOids.Push(candidateToSelect.ManholeOid);
        }

        private static NewSelectionOption SelectMostApproperiateCandidateForStepSelection(IEnumerable<NewSelectionOption> candidates)
        {
            // Keeps the candidate with the smallest absolute angle and skips any beyond ±π/2,
            // returning null when none qualify. For example, angles 2.0, -0.4 and 0.3 give 0.3,
            // because 2.0 exceeds π/2 ≈ 1.571 and |0.3| < |-0.4|. The comparison is strict, so a
            // tie keeps the earlier candidate.
            double minimalAngle = Math.PI * 2;
            NewSelectionOption result = null;
            double angle;
            foreach (NewSelectionOption candidate in candidates)
            {
                angle = candidate.Angle;
                if (Math.Abs(angle) > Math.PI / 2)
                    continue;
                if (Math.Abs(minimalAngle) > Math.Abs(angle))
                {
                    minimalAngle = angle;
                    result = candidate;
                }
            }
            return result;
        }

        private static IPoint GetIntermediatePointFromLineEnd(IPolyline polyline)
        {
            // Walks the segments backwards from the last one and returns the start point of the
            // first segment longer than the spatial reference precision. For points A, B, C, D
            // where CD is shorter than the precision, BC qualifies and B is returned. If every
            // segment is too short, the first point is returned.
            IPointCollection pc = (IPointCollection)polyline;
            ISegmentCollection sc = (ISegmentCollection)polyline;
            double minSegment = GeometryUtils.GetSpatialReferencePrecision(polyline.SpatialReference);
            for (int i = pc.PointCount - 2; i >= 0; i--)
            {
                ISegment seg = sc.get_Segment(i);
                if (seg.Length > minSegment)
                    return pc.get_Point(i);
            }
            return pc.get_Point(0);
        }

        private static IPoint GetIntermediatePointFromLineStart(IPolyline polyline)
        {
            // Mirror of the method above, working forwards: it returns the end point of the first
            // segment longer than the precision, or the last point when none is. For points A, B,
            // C where AB is too short, C is returned.
            IPointCollection pc = (IPointCollection)polyline;
            ISegmentCollection sc = (ISegmentCollection)polyline;
            double minSegment = GeometryUtils.GetSpatialReferencePrecision(polyline.SpatialReference);
            for (int i = 1; i < pc.PointCount; i++)
            {
                ISegment seg = sc.get_Segment(i - 1);
                if (seg.Length > minSegment)
                    return pc.get_Point(i);
            }
            return pc.get_Point(pc.PointCount - 1);
        }

        private void SelectFirstManhole(IGeometry selection)
        {
            // Seeds the route only when exactly one manhole intersects the shape. Zero matches or
            // several matches leave every stack and selection unchanged.
            selection = GeometryUtils.CreateCopy(selection);
            try
            {
                // A polycurve is split into segments no longer than 1/100 of its length before
                // projection. If densifying fails, the error is only traced and the undensified
                // shape is used.
                if (selection is IPolycurve)
                    ((IPolycurve)selection).Densify(((IPolycurve)selection).Length / 100, -1);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }

            GeometryUtils.Project(selection, m_manholeElement.ESRISpatialReference);

            // Only the field list built around the ID field is fetched, with no attribute clause,
            // and the filter matches manholes whose shape intersects the selection.
            IQueryFilter qf = GdbUtils.CreateSpatialFilter(
                FogQueryConstructor.MakeFieldsList(m_manholeElement, true, true, m_manholeElement.Fields.IDFieldName),
                string.Empty,
                selection,
                m_manholeFeatureClass.ShapeFieldName,
                esriSpatialRelEnum.esriSpatialRelIntersects);

            int foundManholesCount = GdbUtils.GetFeatureCount(m_manholeFeatureClass, qf);
            if (foundManholesCount == 1)
            {
                // The cursor is disposed in the finally block even when reading or selecting
                // throws.
                FOGCursor cursor = FOGCursor.MakeSearchCursor(m_manholeFeatureClass, qf, true);

                try
                {
                    if (cursor.GetNext())
                    {
                        IFeature feature = cursor.CurrentFeature;
                        // The OID is pushed on the stack, added to the layer selection and
                        // recorded in RoutingSelection as the first manhole. Both the map and the
                        // table-of-contents selection view are refreshed.
                        m_selectedManholeOids.Push(feature.OID);
                        SelectFeature(m_manholeFeatureLayer, feature.OID);

                        m_appContext.DefaultMapContext.Refresh(m_manholeFeatureLayer, esriViewDrawPhase.esriViewGeoSelection);
                        m_appContext.DefaultMapContext.RefreshTocSelectionView(m_manholeFeatureLayer);
                        m_project.Structure.ObjectGroupFactory.RoutingSelection.FirstSelectedManholeOid = feature.OID;

                        CommonUtils.ReleaseComObject(feature);
                    }
                }
                finally
                {
                    if (cursor != null)
                        ((IDisposable)cursor).Dispose();
                }
            }

            // Releases the filter and this method's own copy of the selection. The caller's
            // geometry is left untouched.
            CommonUtils.ReleaseComObjects(qf, selection);
        }
                
        /// <summary>
        /// RemoveEvents has to run before m_project is set to null, because it does nothing when
        /// the project is null. Any use after Dispose finds null fields.
        /// </summary>
        public void Dispose()
        {
            m_manholeFeatureClass = null;
            m_manholeFeatureLayer = null;
            m_manholeElement = null;
            m_pipeFeatureClass = null;
            m_pipeFeatureLayer = null;
            m_pipeElement = null;

            if (m_selectedManholeOids != null)
            {
                m_selectedManholeOids.Clear();
                m_selectedManholeOids = null;
            }

            if (m_selectedPipeOids != null)
            {
                m_selectedPipeOids.Clear();
                m_selectedPipeOids = null;
            }

            RemoveEvents();

            m_appContext = null;
            m_project = null;
        }

        /// <summary>
        /// Adds the OID to the layer's selection set without refreshing the view.
        /// </summary>
        private void SelectFeature(IFeatureLayer featureLayer, int oid)
        {
            ((IFeatureSelection)featureLayer).SelectionSet.Add(oid);
        }

        private void DeselectFeature(IFeatureLayer featureLayer, int oid)
        {
            // RemoveList takes a count and a reference to the first element, so the single OID is
            // placed in a one-element array.
            int[] arr = new int[1] { oid };
            ((IFeatureSelection)featureLayer).SelectionSet.RemoveList(1, ref arr[0]);
        }
    }
}
