/*
 * Builds a route through the project's "Manhole" and "Pipe" layers one step at a time, keeping the
 * chosen OIDs on two stacks whose tops are the newest manhole and pipe. PerformStep is the entry
 * point. With an empty manhole stack it selects the single manhole under the selection geometry.
 * Otherwise it ranks candidates from the last manhole and the selection's center, then extends the
 * route or undoes its last step. Layer selections change together with the stacks, and any
 * active-view selection change clears the stacks and the project's routing selection.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using System.Diagnostics;
using FOG.Common.ArcGisSystem;
using ESRI.ArcGIS.Carto;

namespace Fog.Extension.Selection
{
    public sealed partial class RouteFunctionality
    {
        #region Variables

        private IFogProject m_project;

        private ApplicationContext m_appContext;

        /// <summary>
        /// These element, layer and class references are cached in the constructor and stay null
        /// when the project is null.
        /// </summary>
        private IFogElement m_manholeElement;

        private IFeatureLayer m_manholeFeatureLayer;

        private IFeatureClass m_manholeFeatureClass;


        private IFogElement m_pipeElement;

        private IFeatureLayer m_pipeFeatureLayer;

        private IFeatureClass m_pipeFeatureClass;


        /// <summary>
        /// Manhole OIDs in route order, with the newest on top. A manhole the route reaches again
        /// can be on the stack more than once, which is why TryDeselectPreviousStep counts its
        /// copies.
        /// </summary>
        private Stack<int> m_selectedManholeOids = new Stack<int>();

        private Stack<int> m_selectedPipeOids = new Stack<int>();


        /// <summary>
        /// Shared zero-length result that the OID array properties return once Dispose has nulled
        /// the stacks.
        /// </summary>
        private readonly int[] m_emptyArray = new int[0];

        #endregion

        #region Ctor

        public RouteFunctionality(IFogProject project)
        {
            this.m_project = project;

            // A null project leaves every field null, and PerformStep then returns 0 at once.
            if (m_project == null) return;

            m_appContext = new ApplicationContext(m_project.ConfigurationManager.Application);

            SetupEvents();
            m_manholeElement = m_project.Structure["Manhole"];
            m_manholeFeatureLayer = m_manholeElement.ESRIFeatureLayer;
            m_manholeFeatureClass = m_manholeElement.ESRIFeatureClass;

            m_pipeElement = m_project.Structure["Pipe"];
            m_pipeFeatureLayer = m_pipeElement.ESRIFeatureLayer;
            m_pipeFeatureClass = m_pipeElement.ESRIFeatureClass;
        }

        #endregion

        #region Proprties

        public int LastSelectedManholeOID
        {
            // -1 means "no manhole yet", both while the stack is empty and after Dispose has
            // nulled it. PerformStep uses this to choose between the first-manhole path and the
            // next-segment path.
            get { return (m_selectedManholeOids != null && m_selectedManholeOids.Count > 0) ? m_selectedManholeOids.Peek() : -1; }
        }

        public int LastSelectedPipeOID
        {
            get { return (m_selectedPipeOids != null && m_selectedPipeOids.Count > 0) ? m_selectedPipeOids.Peek() : -1; }            
        }

        public int[] SelectedManholeOIDs
        {
            get
            {
                int[] resultArray = m_emptyArray;

                if (m_selectedManholeOids != null)
                {
                    // Stack.ToArray lists the newest item first, so the array is reversed into
                    // selection order: pushes 5, 8 and 12 give [12, 8, 5], which is returned as
                    // [5, 8, 12]. The pipe property below does the same.
                    resultArray = m_selectedManholeOids.ToArray();
                    Array.Reverse(resultArray);
                }
                                
                return resultArray;
            }
        }

        public int[] SelectedPipeOIDs
        {
            get
            {
                int[] resultArray = m_emptyArray;

                if (m_selectedPipeOids != null)
                {
                    resultArray = m_selectedPipeOids.ToArray();
                    Array.Reverse(resultArray);
                }

                return resultArray;
            }
        }

        #endregion

        #region ActiveViewEvents

        private void SetupEvents()
        {
            try
            {
                if (m_project != null)
                {
                    m_project.ConfigurationManager.Extension.ActiveViewEvents.SelectionChanged +=
                        new IFOGActiveViewEvents_SelectionChangedEventHandler(OnActiveViewSelectionChanged);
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
                    m_project.ConfigurationManager.Extension.ActiveViewEvents.SelectionChanged -=
                        new IFOGActiveViewEvents_SelectionChangedEventHandler(OnActiveViewSelectionChanged);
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
                    // Only the bookkeeping is cleared here; unlike ClearSelection, the layers'
                    // selection sets are left as the event reported them.
                    m_selectedManholeOids.Clear();
                    m_selectedPipeOids.Clear();
                    if (m_project.Structure != null)
                        m_project.Structure.ObjectGroupFactory.RoutingSelection.Clear();
                }
            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region Public Members

        public void ClearSelection()
        {          
            m_selectedManholeOids.Clear();
            m_selectedPipeOids.Clear();

            m_project.Structure.ObjectGroupFactory.RoutingSelection.Clear();

            m_appContext.DefaultMapContext.ClearSelection(m_pipeFeatureLayer);
            m_appContext.DefaultMapContext.ClearSelection(m_manholeFeatureLayer);

            m_appContext.DefaultMapContext.Refresh(m_pipeFeatureLayer, esriViewDrawPhase.esriViewGeoSelection);
            m_appContext.DefaultMapContext.Refresh(m_manholeFeatureLayer, esriViewDrawPhase.esriViewGeoSelection);
        }

        /// <summary>
        /// Перемещает выделеную группу труб и колодцев на одну ступень вперед
        /// </summary>
        /// <param name="selection">Геометрия выбора для выделения следующей ступени</param>
        /// <param name="previousStepType">Тип предыдущей ступени
        /// <para>Если выделяется новый сегмент (труба + колодец) = 0</para>
        /// <para>Если предыдущий шаг был выполнен для выбора нового сегмента и на это уже потратили 2 шага => -1 (выбор сегмента снимается)</para>
        /// <para>Если предыдущий шаг был выполнен для выбора нового сегмента => 1</para>Default = 0</param> 
        /// <returns>Возвращает 0 - если найти следующий сегмент невозможно.
        /// <para>Возвращает -1 если нужно снять с выбора предыдущий сегмент.</para>
        /// <para>Возвращает 1 - если был выбран новый сегмент</para></returns>
        public int PerformStep(IGeometry selection, int previousStepType)
        {
            int res = 0;
            if (m_project == null) 
                return res;

            // Works on a copy, so the caller's geometry is neither calibrated nor released here.
            // The copy and its center point are released before returning.
            selection = GeometryUtils.CreateCopy(selection);
            IEnvelope selectionEnvelope = selection.Envelope;
            IPoint center = GeometryUtils.GetCenterPoint(selectionEnvelope);

            CommonUtils.ReleaseComObject(selectionEnvelope);

            // The center is taken before calibration. AddNewSegmentToSelection projects the last
            // manhole into whatever spatial reference the center carries.
            GeometryUtils.Calibrate(selection, m_manholeElement.ESRISpatialReference);

            // The first-manhole path leaves res at 0 even when a manhole gets selected, so a
            // caller that loops on the result stops after it.
            if (LastSelectedManholeOID < 0)
                SelectFirstManhole(selection);
            else
                res = AddNewSegmentToSelection(center, previousStepType);
  

            CommonUtils.ReleaseComObjects(center, selection);

            return res;
        }

        private int AddNewSegmentToSelection(IPoint center, int previousStepType)
        {
            int res = 0;
            ISpatialReference sp = center.SpatialReference;
            IFeature lastManholeFeature = GdbUtils.GetFeature(m_manholeFeatureClass, LastSelectedManholeOID);
            if (lastManholeFeature == null || GeometryUtils.IsNullOrEmpty(lastManholeFeature.Shape)) return res;


            // The last manhole's ID-field value, read as a string, is passed with its projected
            // point to CollectStepSelectionCandidates.
            string lastManholeName = m_manholeElement.GetRowValue<string>(lastManholeFeature,
                                                                          m_manholeElement.Fields.IDField.InternalName);

            var lastManholePoint = (IPoint)GeometryUtils.Project(lastManholeFeature.ShapeCopy, sp);

            IEnumerable<NewSelectionOption> candidatesForSelection =
                CollectStepSelectionCandidates(center, lastManholeName, lastManholePoint);

            NewSelectionOption candidateToSelect = SelectMostApproperiateCandidateForStepSelection(
                candidatesForSelection);

            // The outcome depends on which parts of the chosen pair are already on the stacks.
            // Neither means a new step (1). Both means the click may point back along the route,
            // and TryDeselectPreviousStep returns -1 or 0. Only the manhole means the pipe is
            // added as a new step (1). Only the pipe, or no candidate at all, leaves 0.
            if (candidateToSelect != null)
            {
                bool manholeAlreadySelected = m_selectedManholeOids.Contains(candidateToSelect.ManholeOid);
                bool pipeAlreadySelected = m_selectedPipeOids.Contains(candidateToSelect.PipeOid);

                if (!manholeAlreadySelected && !pipeAlreadySelected)
                {
                    SelectNextStep(candidateToSelect);
                    res = 1;
                }
                else if (manholeAlreadySelected && pipeAlreadySelected)
                {
                    res = TryDeselectPreviousStep(center, previousStepType, lastManholeFeature, lastManholePoint, candidateToSelect);
                }
                else if (manholeAlreadySelected && (!pipeAlreadySelected))
                {
                    SelectNextStepWithManholeAlreadyInSelection(candidateToSelect);
                    res = 1;
                }
            }

            CommonUtils.ReleaseComObject(lastManholePoint);

            foreach (NewSelectionOption option in candidatesForSelection)
            {
                option.Dispose();
            }


            return res;
        }

        private int TryDeselectPreviousStep(IPoint center, int previousStepType, IFeature lastManholeFeature, IPoint lastManholeGeometry, NewSelectionOption candidateToSelect)
        {
            int removeResult = 0;
            double distanceToRemove;
            // The threshold is the distance from the last manhole to a point on the candidate. For
            // pipes with more than two vertices, that point is the second-to-last vertex when
            // vertex 0 equals the candidate manhole, and vertex 1 otherwise. For two-vertex pipes,
            // it is the candidate manhole itself.
            IPointCollection pointCollection = (IPointCollection) candidateToSelect.PipeShape;
            if (pointCollection.PointCount > 2)
            {
                IPoint intermediatePoint;
                if (GeometryUtils.Equals(pointCollection.Point[0], candidateToSelect.ManholeShape))
                {
                    intermediatePoint = pointCollection.Point[pointCollection.PointCount - 2];
                }
                else
                {
                    intermediatePoint = pointCollection.Point[1];
                }
                distanceToRemove =
                    GeometryUtils.CreateLine(lastManholeGeometry, intermediatePoint).Length;
            }
            else
            {
                distanceToRemove = GeometryUtils.CreateLine(lastManholeGeometry, candidateToSelect.ManholeShape).Length;
            }
                        
            double distanceToNewManhole = GeometryUtils.CreateLine(lastManholeGeometry, center).Length;
            // A center at or inside that distance counts as too close and blocks the step back.
            // For example, with a threshold of 12.0 and a center 8.5 away, nothing is removed and
            // 0 is returned.
            bool selectionIsTooClose = distanceToNewManhole <= distanceToRemove;

            int firstSelectedManholeOId = LastSelectedManholeOID;
            int lastManholeOid = lastManholeFeature.OID;

            // Stepping back also needs previousStepType to be 0 or -1 and the candidate pipe to be
            // the newest pipe on the stack, so only the last step can be undone.
            if ((!selectionIsTooClose) && (previousStepType <= 0)
                && (firstSelectedManholeOId == lastManholeOid)
                && (LastSelectedPipeOID == candidateToSelect.PipeOid))
            {
                // The top manhole leaves the layer selection only when it is its sole copy on the
                // stack. Example: a stack of 3, 7, 3 with 3 on top gives a count of 2, so manhole
                // 3 stays selected and only one copy is popped.
                int mCounter = 0;
                foreach (var mOid in m_selectedManholeOids)
                {
                    if (LastSelectedManholeOID == mOid)
                    {
                        mCounter++;
                    }
                }

                if (mCounter == 1)
                {
                    DeselectFeature(m_manholeFeatureLayer, LastSelectedManholeOID);
                }
                m_selectedManholeOids.Pop();

                // The pipe always leaves both the stack and the layer selection, because a pipe
                // already on the stack is never pushed again.
                DeselectFeature(m_pipeFeatureLayer, m_selectedPipeOids.Pop());

                removeResult = -1;
            }

            return removeResult;
        }

        private void SelectNextStepWithManholeAlreadyInSelection(NewSelectionOption candidateToSelect)
        {
            SelectFeature(m_pipeFeatureLayer, candidateToSelect.PipeOid);
            m_selectedPipeOids.Push(candidateToSelect.PipeOid);

            // The manhole is pushed only when it differs from the top, which avoids a duplicate
            // top entry. A manhole reached again further along the route is still pushed.
            if (LastSelectedManholeOID != candidateToSelect.ManholeOid)
            {
                m_selectedManholeOids.Push(candidateToSelect.ManholeOid);
            }
        }

        private void SelectNextStep(NewSelectionOption candidateToSelect)
        {
            // The layer selection is changed without a redraw; RouteSelectionTool refreshes both
            // layers after its stepping loop.
            SelectFeature(m_pipeFeatureLayer, candidateToSelect.PipeOid);
            SelectFeature(m_manholeFeatureLayer, candidateToSelect.ManholeOid);

            m_selectedPipeOids.Push(candidateToSelect.PipeOid);
            m_selectedManholeOids.Push(candidateToSelect.ManholeOid);
        }

        private static NewSelectionOption SelectMostApproperiateCandidateForStepSelection(IEnumerable<NewSelectionOption> candidates)
        {
            NewSelectionOption newManholeOid = null;
            // Starting at 2π lets the first candidate within ±π/2 win. Later candidates replace it
            // only with a strictly smaller absolute angle, so ties keep the earlier one, and null
            // means no candidate lies within ±90°. Example: angles 1.2, -0.3 and 2.0 give -0.3.
            double minAngle = 2 * Math.PI;
            foreach (NewSelectionOption candidate in candidates)
            {
                double angle = candidate.Angle;
                if (Math.Abs(angle) <= Math.PI / 2 && Math.Abs(minAngle) > Math.Abs(angle))
                {
                    minAngle = angle;
                    newManholeOid = candidate;
                }
            }
            return newManholeOid;
        }

        /// <summary>
        /// Walks the segments from the last one backwards and returns the start of the first
        /// segment longer than the spatial reference precision, so zero-length segments at the end
        /// are skipped. If every segment is that short, the polyline's start point is returned. The
        /// method below does the same from the start and returns end points.
        /// </summary>
        private static IPoint GetIntermediatePointFromLineEnd(IPolyline polyline)
        {
            var lineSegments = ((ISegmentCollection)polyline);
            double DELTA = GeometryUtils.GetSpatialReferencePrecision(polyline.SpatialReference);

            for (int i = lineSegments.SegmentCount - 1; i >= 0; i--)
            {
                ISegment lineSegment = lineSegments.Segment[i];
                if (lineSegment.Length > DELTA)
                {
                    return lineSegment.FromPoint;
                }
            }
            return polyline.FromPoint;
        }
        
        private static IPoint GetIntermediatePointFromLineStart(IPolyline polyline)
        {
            var lineSegments = ((ISegmentCollection)polyline);
            double DELTA = GeometryUtils.GetSpatialReferencePrecision(polyline.SpatialReference);

            for (int i = 0; i < lineSegments.SegmentCount; i++)
            {
                ISegment lineSegment = lineSegments.Segment[i];
                if (lineSegment.Length > DELTA)
                {
                    return lineSegment.ToPoint;
                }
            }
            return polyline.ToPoint;
        }

        /// <summary>
        /// Выделяет первый колодец который попадает в заданый выбор
        /// </summary>
        /// <param name="selection">Геометрия области выбора</param>
        /// <remarks>В случае если в выбор попало более одного колодца выделение не произойдет.</remarks>
        /// <seealso cref="PerformStep"/>
        private void SelectFirstManhole(IGeometry selection)
        {
            selection = GeometryUtils.CreateCopy(selection);
            try
            {
                // Densify's first argument is the maximum segment length, so curves are split into
                // pieces no longer than a hundredth of their length before projection. Example: a
                // length of 500 gives pieces of up to 5. A failure here is only traced, and the
                // copy is used without densifying.
                if (selection is IPolycurve)
                    ((IPolycurve)selection).Densify(((IPolycurve)selection).Length / 100, -1);
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }
            GeometryUtils.Project(selection, m_manholeElement.ESRISpatialReference);

            IQueryFilter searchArea = GdbUtils.CreateSpatialFilter(
              FogQueryConstructor.MakeFieldsList(m_manholeElement, true, true, m_manholeElement.Fields.IDFieldName),
              string.Empty,
              selection,
              m_manholeFeatureClass.ShapeFieldName,
              esriSpatialRelEnum.esriSpatialRelIntersects);

            int manholeCount = GdbUtils.GetFeatureCount(m_manholeFeatureClass, searchArea);

            if (manholeCount == 1)
            {
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(m_manholeFeatureClass, searchArea, true))
                {
                    if (cursor.GetNext())
                    {
                        IFeature manhole = cursor.CurrentFeature;

                        // The stack, the layer selection, its draw and table-of-contents refresh,
                        // and the routing selection's FirstSelectedManholeOid are all updated for
                        // this single manhole.
                        m_selectedManholeOids.Push(manhole.OID);

                        SelectFeature(m_manholeFeatureLayer, manhole.OID);

                        m_appContext.DefaultMapContext.Refresh(m_manholeFeatureLayer,
                                                                 esriViewDrawPhase.esriViewGeoSelection);

                        m_appContext.DefaultMapContext.RefreshTocSelectionView((ILayer)m_manholeFeatureLayer);

                        m_project.Structure.ObjectGroupFactory.RoutingSelection.FirstSelectedManholeOid = manhole.OID;
                        CommonUtils.ReleaseComObject(manhole);
                    }
                }
            }
            
            CommonUtils.ReleaseComObjects(searchArea, selection);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            m_manholeFeatureClass = null;

            m_manholeFeatureLayer = null;

            m_manholeElement = null;

            m_pipeFeatureClass = null;


            m_pipeFeatureLayer = null;

            m_pipeElement = null;

            // Nulling the stacks makes the Last properties return -1 and the array properties
            // return m_emptyArray.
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

            // RemoveEvents reads m_project, so it has to run before m_project is nulled below;
            // otherwise the handler would stay subscribed.
            RemoveEvents();

            m_appContext = null;
            m_project = null;
        }

        #endregion

        #region Internal Funcs

        private void SelectFeature(IFeatureLayer featureLayer, int oid)
        {
            ((IFeatureSelection)featureLayer).SelectionSet.Add(oid);
        }

        private void DeselectFeature(IFeatureLayer featureLayer, int oid)
        {
            // RemoveList takes a count and a reference to the first element, so a one-element
            // array passes the single OID.
            int[] oidsToRemove = new[] {oid};
            ((IFeatureSelection)featureLayer).SelectionSet.RemoveList(1, ref oidsToRemove[0]);
        }

        #endregion

        #region NewSelectionOption class

        /// <summary>
        /// One candidate step: a pipe and manhole pair, their shapes, and the angle used to rank
        /// it. Dispose releases only the two shapes.
        /// </summary>
        private class NewSelectionOption : IDisposable
        {
            public double Angle { get; set; }
            public int ManholeOid { get; set; }
            public IPoint ManholeShape { get; set; }
            public int PipeOid { get; set; }
            public IPolyline PipeShape { get; set; }

            public void Dispose()
            {
                CommonUtils.ReleaseComObjects(ManholeShape, PipeShape);
            }
        }

        #endregion
    }
}
