/*
 * Builds a route through the sewer network one click at a time. The first click selects exactly
 * one manhole; each later click either adds a pipe and manhole pair, picked from candidates for
 * the current last manhole, or takes the latest pair back. The OIDs of the route are kept in two
 * stacks whose tops are the latest step, and each step also adds to or removes from the map
 * selection sets of the Manhole and Pipe layers. A selection change raised by the active view
 * clears both stacks and the project's routing selection. Dispose is the only place that unhooks
 * that event.
 */
namespace Fog.HystemExtran.Extension.Selection
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  using ESRI.ArcGIS.Carto;
  using ESRI.ArcGIS.Geodatabase;
  using ESRI.ArcGIS.Geometry;
  using FOG.Common;
  using FOG.Common.ArcGisSystem;
  using FOG.Interfaces;
  using FOG.Project.HystemExtran7.GroupFiltering.NetworkViewFiltering;

  /// <summary>
  /// Implements same business logic as RouteSelectionTool.
  /// </summary>
  public sealed partial class RouteFunctionality
  {
    #region Fields
    private IFogProject m_project;
    private ApplicationContext m_appContext;
    private IFogElement m_manholeElement;
    private IFeatureLayer m_manholeFeatureLayer;
    private IFeatureClass m_manholeFeatureClass;
    private IFogElement m_pipeElement;
    private IFeatureLayer m_pipeFeatureLayer;
    private IFeatureClass m_pipeFeatureClass;
    /// <summary>
    /// Manholes of the route, top is the latest. It holds the first manhole plus the manhole of
    /// each step and may hold an OID more than once when the route comes back to a manhole.
    /// </summary>
    private Stack<int> m_selectedManholeOids = new Stack<int>();
    /// <summary>
    /// Pipes of the route, top is the latest; popped together with the manhole stack when a step is
    /// taken back.
    /// </summary>
    private Stack<int> m_selectedPipeOids = new Stack<int>();
    /// <summary>
    /// Returned by the OID array properties after Dispose has set the stacks to null.
    /// </summary>
    private readonly int[] m_emptyArray = new int[0];
    #endregion

    /// <summary>
    /// With a null project nothing is set up and PerformStep returns 0; otherwise the view event is
    /// hooked and the Manhole and Pipe elements are looked up in the project structure.
    /// </summary>
    public RouteFunctionality(IFogProject project)
    {
      m_project = project;
      if (m_project != null)
      {
        m_appContext = new ApplicationContext(m_project.ConfigurationManager.Application);
        SetupEvents();
        m_manholeElement = m_project.Structure["Manhole"];
        m_manholeFeatureLayer = m_manholeElement.ESRIFeatureLayer;
        m_manholeFeatureClass = m_manholeElement.ESRIFeatureClass;
        m_pipeElement = m_project.Structure["Pipe"];
        m_pipeFeatureLayer = m_pipeElement.ESRIFeatureLayer;
        m_pipeFeatureClass = m_pipeElement.ESRIFeatureClass;
      }
    }

    public int LastSelectedManholeOID
    {
      get
        {
        if ((m_selectedManholeOids != null) && (m_selectedManholeOids.Count > 0))
        {
          return m_selectedManholeOids.Peek();
        }

        // -1 means no route has been started; PerformStep uses it to decide that the next click
        // selects the first manhole.
        return -1;
      }
    }

    public int LastSelectedPipeOID
    {
      get
        {
        if ((m_selectedPipeOids != null) && (m_selectedPipeOids.Count > 0))
        {
          return m_selectedPipeOids.Peek();
        }

        return -1;
      }
    }

    public int[] SelectedManholeOIDs
    {
      get
        {
        int[] result = m_emptyArray;
        if (m_selectedManholeOids != null)
        {
          result = m_selectedManholeOids.ToArray();
          // Stack.ToArray lists the top first, so reversing gives selection order: pushing 5, 8
          // and 12 yields ToArray [12, 8, 5] and a result of [5, 8, 12].
          Array.Reverse(result);
        }

        return result;
      }
    }

    public int[] SelectedPipeOIDs
    {
      get
        {
        int[] result = m_emptyArray;
        if (m_selectedPipeOids != null)
        {
          result = m_selectedPipeOids.ToArray();
          // Same ordering as SelectedManholeOIDs, the oldest pipe first.
          Array.Reverse(result);
        }

        return result;
      }
    }

    private void SetupEvents()
    {
      try
      {
        if (m_project != null)
        {
          // A failed subscription is swallowed, so the route is then not reset by view selection
          // changes.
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
          // A new delegate for the same target and method compares equal to the one added in
          // SetupEvents, so this removes that handler.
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
          // Any selection change reported by the active view restarts the route by emptying both
          // stacks and the shared routing selection.
          m_selectedManholeOids.Clear();
          m_selectedPipeOids.Clear();
          if (m_project.Structure != null)
          {
            m_project.Structure.ObjectGroupFactory.RoutingSelection.Clear();
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Also clears the map selection of both layers and redraws only their selection phase. Unlike
    /// PerformStep it has no null-project check, so it needs an instance built with a project.
    /// </summary>
    public void ClearSelection()
    {
      m_selectedManholeOids.Clear();
      m_selectedPipeOids.Clear();
      m_project.Structure.ObjectGroupFactory.RoutingSelection.Clear();
      m_appContext.DefaultMapContext.ClearSelection(m_pipeFeatureLayer);
      m_appContext.DefaultMapContext.ClearSelection(m_manholeFeatureLayer);
      m_appContext.DefaultMapContext.Refresh((ILayer)m_pipeFeatureLayer, esriViewDrawPhase.esriViewGeoSelection);
      m_appContext.DefaultMapContext.Refresh((ILayer)m_manholeFeatureLayer, esriViewDrawPhase.esriViewGeoSelection);
    }

    /// <summary>
    /// Performs a routing step at the given selection geometry.
    /// </summary>
    /// <param name="selection">The geometry the user selected on the map.</param>
    /// <param name="previousStepType">The result of the previous step.</param>
    /// <returns>-1 if a step is deselected, 0 if nothing was done, 1 if a step was selected</returns>
    public int PerformStep(IGeometry selection, int previousStepType)
    {
      var result = 0;
      if (m_project == null)
      {
        return result;
      }

      // The copy is what gets calibrated and released at the end; the center of its envelope is
      // taken before calibration and is the point the next step is measured from.
      selection = GeometryUtils.CreateCopy(selection);
      IEnvelope env = selection.Envelope;
      IPoint center = GeometryUtils.GetCenterPoint(env);
      CommonUtils.ReleaseComObject(env);

      GeometryUtils.Calibrate(selection, m_manholeElement.ESRISpatialReference);
      // An empty route starts with SelectFirstManhole, and the result stays 0 even when a manhole
      // gets selected.
      if (LastSelectedManholeOID < 0)
      {
        SelectFirstManhole(selection);
      }
      else
      {
        result = AddNewSegmentToSelection(center, previousStepType);
      }

      CommonUtils.ReleaseComObjects(new object[] { center, selection });
      return result;
    }

    private int AddNewSegmentToSelection(IPoint center, int previousStepType)
    {
      int result = 0;
      ISpatialReference sr = center.SpatialReference;
      // The step starts at the current last manhole; if that feature is gone or has no shape,
      // nothing changes and 0 is returned.
      IFeature selectedManholeFeature = GdbUtils.GetFeature(m_manholeFeatureClass, LastSelectedManholeOID);
      if ((selectedManholeFeature == null) || GeometryUtils.IsNullOrEmpty(selectedManholeFeature.Shape))
      {
        CommonUtils.ReleaseComObject(selectedManholeFeature);
        return result;
      }

      var currentModelUid = m_manholeElement.GetRowValue<string>(
        selectedManholeFeature,
        m_manholeElement.Fields.IDField.InternalName);
      // Projected into the click point's spatial reference so the length comparisons against the
      // click center use one system.
      var lastManholeGeometry = (IPoint)GeometryUtils.Project(selectedManholeFeature.ShapeCopy, sr);
      IEnumerable<NewSelectionOption> candidates =
        CollectStepSelectionCandidates(center, currentModelUid, lastManholeGeometry);
      NewSelectionOption candidateToSelect = SelectMostApproperiateCandidateForStepSelection(candidates);
      if (candidateToSelect != null)
      {
        bool isManholeAlreadySelected = m_selectedManholeOids.Contains(candidateToSelect.ManholeOid);
        bool isPipeAlreadyInSelection = m_selectedPipeOids.Contains(candidateToSelect.PipeOid);

        // Case by case: neither part selected adds a step (1); both selected may take the latest
        // step back (-1 or 0); only the manhole selected adds the pipe (1); only the pipe selected
        // changes nothing (0).
        if ((!isManholeAlreadySelected) && (!isPipeAlreadyInSelection))
        {
          SelectNextStep(candidateToSelect);
          result = 1;
        }
        else if ((isManholeAlreadySelected) && (isPipeAlreadyInSelection))
        {
          result = TryDeselectPreviousStep(
            center,
            previousStepType,
            selectedManholeFeature,
            lastManholeGeometry,
            candidateToSelect);
        }
        else if ((isManholeAlreadySelected) && (!isPipeAlreadyInSelection))
        {
          SelectNextStepWithManholeAlreadyInSelection(candidateToSelect);
          result = 1;
        }
      }

      CommonUtils.ReleaseComObject(lastManholeGeometry);

      // Every candidate holds COM shapes, so all of them are disposed, not only the chosen one.
      foreach (NewSelectionOption candidate in candidates)
      {
        candidate.Dispose();
      }

      CommonUtils.ReleaseComObject(selectedManholeFeature);
      return result;
    }

    private int TryDeselectPreviousStep(
      IPoint center,
      int previousStepType,
      IFeature lastManholeFeature,
      IPoint lastManholeGeometry,
      NewSelectionOption candidateToSelect)
    {
      int result = 0;
      double lastSegmentLength;
      // lastSegmentLength is the distance from the last manhole to the first vertex on the
      // candidate pipe beside it.
      var lastSelectedPipe = (IPointCollection)candidateToSelect.PipeShape;
      if (lastSelectedPipe.PointCount > 2)
      {
        IPoint intermediateLastPipeGeometry;
        // With more than two vertices, if the pipe starts at the candidate manhole the last
        // manhole lies at its end, so the second-to-last vertex is taken; otherwise the second
        // vertex is.
        if (GeometryUtils.Equals(
          lastSelectedPipe.get_Point(0),
          candidateToSelect.ManholeShape))
        {
          intermediateLastPipeGeometry = lastSelectedPipe.get_Point(lastSelectedPipe.PointCount - 2);
        }
        else
        {
          intermediateLastPipeGeometry = lastSelectedPipe.get_Point(1);
        }

        ILine seg = GeometryUtils.CreateLine(lastManholeGeometry, intermediateLastPipeGeometry);
        lastSegmentLength = seg.Length;
      }
      else
      {
        // A two-vertex pipe uses the whole distance between the last manhole and the candidate
        // manhole.
        ILine lastSegment = GeometryUtils.CreateLine(lastManholeGeometry, candidateToSelect.ManholeShape);
        lastSegmentLength = lastSegment.Length;
      }

      // The step is taken back only when the click lies farther from the last manhole than that
      // length, the previous step was not a selection, the last manhole is still on top and the
      // candidate pipe is the top pipe. Example: last manhole at (0,0), straight pipe to (10,0): a
      // click at (12,0) is 12 away, more than 10, and undoes the step; a click at (5,0) does not.
      if ((GeometryUtils.CreateLine(lastManholeGeometry, center).Length > lastSegmentLength)
        && (previousStepType <= 0) && (LastSelectedManholeOID == lastManholeFeature.OID)
        && (LastSelectedPipeOID == candidateToSelect.PipeOid))
      {
        int counter = 0;
        foreach (int oid in m_selectedManholeOids)
        {
          if (LastSelectedManholeOID == oid)
          {
            counter++;
          }
        }

        // A manhole revisited by the route sits on the stack more than once; its map selection is
        // removed only when this top entry is its only one.
        if (counter == 1)
        {
          DeselectFeature(m_manholeFeatureLayer, LastSelectedManholeOID);
        }

        // Manhole and pipe are popped as a pair, and the popped pipe is removed from the map
        // selection.
        m_selectedManholeOids.Pop();
        DeselectFeature(m_pipeFeatureLayer, m_selectedPipeOids.Pop());
        result = -1;
      }

      return result;
    }

    private void SelectNextStepWithManholeAlreadyInSelection(NewSelectionOption candidateToSelect)
    {
      SelectFeature(m_pipeFeatureLayer, candidateToSelect.PipeOid);
      m_selectedPipeOids.Push(candidateToSelect.PipeOid);
      // The manhole is already highlighted, so only the pipe is added to the map; the manhole OID
      // is pushed unless it is already on top, so the same OID is not pushed twice in a row.
      if (LastSelectedManholeOID != candidateToSelect.ManholeOid)
      {
        m_selectedManholeOids.Push(candidateToSelect.ManholeOid);
      }
    }

    /// <summary>
    /// Pushes pipe and manhole together so TryDeselectPreviousStep can pop them as a pair; no
    /// redraw happens here.
    /// </summary>
    private void SelectNextStep(NewSelectionOption candidateToSelect)
    {
      SelectFeature(m_pipeFeatureLayer, candidateToSelect.PipeOid);
      SelectFeature(m_manholeFeatureLayer, candidateToSelect.ManholeOid);
      m_selectedPipeOids.Push(candidateToSelect.PipeOid);
      m_selectedManholeOids.Push(candidateToSelect.ManholeOid);
    }

    private static NewSelectionOption SelectMostApproperiateCandidateForStepSelection(
      IEnumerable<NewSelectionOption> candidates)
    {
      double smallestAngle = 2 * Math.PI;
      NewSelectionOption result = null;
      foreach (NewSelectionOption candidate in candidates)
      {
        double angle = candidate.Angle;
        // Only candidates within a quarter turn (absolute angle up to π/2) count, and the smallest
        // absolute angle wins, the first one on ties. Example: angles 0.3, -0.1 and 2.0 give -0.1,
        // since 2.0 is beyond π/2 ≈ 1.571. Returns null when none qualify.
        if ((Math.Abs(angle) <= 0.5 * Math.PI) && (Math.Abs(smallestAngle) > Math.Abs(angle)))
        {
          smallestAngle = angle;
          result = candidate;
        }
      }

      return result;
    }

    /// <summary>
    /// Walks the segments from last to first and returns the start point of the last one longer
    /// than the spatial reference precision, falling back to the polyline's start point. Example:
    /// lengths 5, 3 and 0.0001 skip the tiny last segment and return the start of the 3-long one.
    /// </summary>
    private static IPoint GetIntermediatePointFromLineEnd(IPolyline polyline)
    {
      var segments = (ISegmentCollection)polyline;
      var tolerance = GeometryUtils.GetSpatialReferencePrecision(polyline.SpatialReference);
      for (int i = segments.SegmentCount - 1; i >= 0; i--)
      {
        ISegment segment = segments.get_Segment(i);
        if (segment.Length > tolerance)
        {
          return segment.FromPoint;
        }
      }

      return polyline.FromPoint;
    }

    /// <summary>
    /// Returns the end point of the first segment whose length is larger than 
    /// the spatial reference precision of the polyline.
    /// </summary>
    /// <param name="polyline">The polyline to examine.</param>
    /// <returns>The end point of that segment, or the end point of the polyline if there is none.</returns>
    private static IPoint GetIntermediatePointFromLineStart(IPolyline polyline)
    {
      var segments = (ISegmentCollection)polyline;
      var tolerance = GeometryUtils.GetSpatialReferencePrecision(polyline.SpatialReference);
      // Example: lengths 0.0001 and 4 skip the first segment and return the end of the 4-long one.
      for (int i = 0; i < segments.SegmentCount; i++)
      {
        ISegment segment = segments.get_Segment(i);
        if (segment.Length > tolerance)
        {
          return segment.ToPoint;
        }
      }

      return polyline.ToPoint;
    }

    private void SelectFirstManhole(IGeometry selection)
    {
      // Densify changes a geometry in place, so this method works on its own copy.
      selection = GeometryUtils.CreateCopy(selection);
      try
      {
        // Only polycurve selections are densified, into pieces of at most a hundredth of their
        // length (a 50-long line gives 0.5); a point is used as it is, and a failure is only
        // traced.
        if (selection is IPolycurve)
        {
          ((IPolycurve)selection).Densify(((IPolycurve)selection).Length / 100, -1);
        }
      }
      catch (Exception x)
      {
        Trace.WriteLine(x.ToString());
      }

      GeometryUtils.Project(selection, m_manholeElement.ESRISpatialReference);
      IQueryFilter queryFilter = GdbUtils.CreateSpatialFilter(
        FogQueryConstructor.MakeFieldsList(m_manholeElement, true, true, m_manholeElement.Fields.IDFieldName),
        string.Empty,
        selection,
        m_manholeFeatureClass.ShapeFieldName,
        esriSpatialRelEnum.esriSpatialRelIntersects);
      var oidFromFilter = GdbUtils.GetFeatureCount(m_manholeFeatureClass, queryFilter);
      // Exactly one intersecting manhole is needed: with none or several nothing is selected, the
      // stack stays empty and the next click again tries to pick the first manhole.
      if (oidFromFilter == 1)
      {
        using (FOGCursor cr = FOGCursor.MakeSearchCursor(m_manholeFeatureClass, queryFilter, true)
               )
        {
          if (cr.GetNext())
          {
            IFeature manholeToSelect = cr.CurrentFeature;
            m_selectedManholeOids.Push(manholeToSelect.OID);
            SelectFeature(m_manholeFeatureLayer, manholeToSelect.OID);
            m_appContext.DefaultMapContext.Refresh(
              (ILayer)m_manholeFeatureLayer,
              esriViewDrawPhase.esriViewGeoSelection);
            m_appContext.DefaultMapContext.RefreshTocSelectionView((ILayer)m_manholeFeatureLayer);

            // The project's routing selection records where the route starts.
            m_project.Structure.ObjectGroupFactory.RoutingSelection.FirstSelectedManholeOid = manholeToSelect.OID;
            CommonUtils.ReleaseComObject(manholeToSelect);
          }
        }
      }
      else
      {
        // otherwise this selection failed, nothing to select
      }

      CommonUtils.ReleaseComObjects(new object[] { queryFilter, selection });
    }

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

      // RemoveEvents reads m_project, so it has to run before that reference is cleared.
      // Afterwards PerformStep returns 0 and the OID properties return -1 or the empty array.
      RemoveEvents();
      m_appContext = null;
      m_project = null;
    }

    /// <summary>
    /// Adds only to the layer's selection set; no redraw happens here.
    /// </summary>
    private void SelectFeature(IFeatureLayer featureLayer, int oid)
    {
      var fs = (IFeatureSelection)featureLayer;
      fs.SelectionSet.Add(oid);
    }

    private void DeselectFeature(IFeatureLayer featureLayer, int oid)
    {
      var oidsToRemove = new[] { oid };
      var fs = (IFeatureSelection)featureLayer;
      // RemoveList takes a count and a reference to the first OID, so a one-element array is
      // passed by its first element.
      fs.SelectionSet.RemoveList(1, ref oidsToRemove[0]);
    }

    /// <summary>
    /// One possible step: a pipe and a manhole with the angle that ranks it; Dispose releases its
    /// two COM shapes.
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
        CommonUtils.ReleaseComObjects(new object[] { ManholeShape, PipeShape });
      }
    }
  }
}
