/*
 * Interactive tool that inserts a manhole on a pipe and splits that pipe at that point. OnClicked
 * caches the manhole and pipe elements, the manhole layer's default symbol and a snapping agent on
 * the pipe feature class; the mouse handlers depend on that state, and OnDeactivate releases it.
 * Moving the mouse draws the manhole symbol wherever the cursor snaps to a pipe. A click snaps the
 * point and projects it into the manhole spatial reference. Unless the point lies within 1 meter
 * of a pipe end, one edit operation then creates the manhole and splits the pipe.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Design
{
  [Guid("0A940FDE-314F-4909-B03B-905A8A9440D8")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("FOG.Extension.Network.SplitPipeByNewManholeTool")]
  [ComVisible(true)]
  public sealed class SplitPipeByNewManholeTool : FogMxTool
  {
    /// <summary>
    /// Converted to units of the pipe spatial reference before buffering, so the 1 meter radius
    /// holds whatever units the data uses.
    /// </summary>
    private const double MIN_VALID_END_POINT_DISTANCE = 1.0; // in meter
    private ESRI.ArcGIS.Display.ISymbol m_defaultManholeSymbol;
    private Interfaces.IFogElement m_manholeElement;
    private Interfaces.IFogElement m_pipeElement;
    private Common.ArcGisSystem.FogSnappingAgent m_pipeSnappingAgent;

    public SplitPipeByNewManholeTool()
    {
      base.CurrentCursor = Cursors.Cross;
      this.BitmapName = "FOG.Extension.Network.Design.res.SplitPipeByNewManholeTool.bmp";
      ResetCategory();
      // Values for caption, tooltip, and message are retrieved from the resource file.
      ResetCaptionMessageTooltip();
      m_commandName = "FOGDesign_SplitPipeByNewManholeTool";
    }

    public override void ResetCaptionMessageTooltip()
    {
      // Values for caption, tooltip, and message are retrieved from the resource file.
      SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, new String[] { FOG.Extension.Properties.Resources.INSERT_NEW_MANHOLE_AND_SPLIT_PIPE_TOOLTIP });
    }

    #region Virtual Methods

    /// <summary>
    /// Both elements plus their feature classes and layers must exist, because OnClicked and the
    /// mouse handlers dereference them without further checks.
    /// </summary>
    protected override bool IsEnabled()
    {
      if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
      {
        Interfaces.IFogProject project = base.CurrentProject;
        Interfaces.IFogElement pipes = project.Structure[Interfaces.StructureConstants.Pipes.ELEMENT_NAME];
        Interfaces.IFogElement manholes = project.Structure[Interfaces.StructureConstants.Manholes.ELEMENT_NAME];
        if (manholes != null && pipes != null && manholes.ESRIFeatureClass != null && pipes.ESRIFeatureClass != null &&
            manholes.ESRIFeatureLayer != null && pipes.ESRIFeatureLayer != null)
        {
          return true;
        }
      }

      return false;
    }

    protected override void OnClicked()
    {
      m_manholeElement = base.CurrentProject.Structure[Interfaces.StructureConstants.Manholes.ELEMENT_NAME];
      m_defaultManholeSymbol = Common.GraphicalUtils.GetDefaultSymbol(m_manholeElement.ESRIFeatureLayer);
      m_pipeElement = base.CurrentProject.Structure[Interfaces.StructureConstants.Pipes.ELEMENT_NAME];
      // Boundary hits let the cursor snap onto any point along a pipe's line.
      m_pipeSnappingAgent = new Common.ArcGisSystem.FogSnappingAgent(base.Context) { HitType = esriGeometryHitPartType.esriGeometryPartBoundary };
      m_pipeSnappingAgent.InitializeSnapping(m_pipeElement.ESRIFeatureClass);
    }

    public override bool OnDeactivate()
    {
      // State is cleared only when the base class agrees to deactivate; otherwise the tool keeps
      // its elements and snapping agent.
      if (base.OnDeactivate())
      {
        base.Context.DefaultMapContext.UpdateScreen(); // erases the thematic map if two tools have changed without a mouse move inbetween
        if (m_pipeSnappingAgent != null)
          m_pipeSnappingAgent.DisposeSnapping();
        m_defaultManholeSymbol = null;
        m_manholeElement = null;
        m_pipeElement = null;
        m_pipeSnappingAgent = null;
        return true;
      }
      return false;
    }

    public override void OnMouseDown(int button, int shift, int x, int y)
    {
      base.OnMouseDown(button, shift, x, y);
      IPoint rawSplitPoint = base.Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
      // A click that does not snap to a pipe is ignored, so no manhole is placed away from the
      // network.
      if (!m_pipeSnappingAgent.SnapPoint(rawSplitPoint))
        return;

      base.Context.DefaultMapContext.UpdateScreen();

      // Because geometry of new manhole is stored with easting/northing values of the current sourt reference we ahve to do this:
      IPoint correctManholePoint = Common.GeometryUtils.CopyAndProject<IPoint>(rawSplitPoint, m_manholeElement.ESRISpatialReference);
      Common.GeometryUtils.Calibrate(correctManholePoint, m_manholeElement.ESRISpatialReference); // M-Value in newNodePoint is needed in HasPipeEndPointNearby

      Common.FogWorkspaceEditingOperation editing = null;
      try
      {
        // The proximity check runs before an edit operation starts, so a rejected point leaves the
        // workspace untouched and only shows a warning.
        if (HasPipeEndPointNearby(correctManholePoint, MIN_VALID_END_POINT_DISTANCE))
        {
          base.Context.ShowWarningMessage(Common.Properties.Resources.NEW_MANHOLE_IS_TOO_CLOSE_TO_PIPE_END);
        }
        else
        {
          editing = Common.FogWorkspaceEditingOperation.Create(base.CurrentProject.Structure.Workspace);
          editing.StartEditing();
          Perform(correctManholePoint);
          editing.StopEditing(FOG.Extension.Properties.Resources.INSERT_NEW_MANHOLE_AND_SPLIT_PIPE_COMMAND);
        }
        // The map refresh and the snapping cache update run after both the warning and a
        // successful insert, so later snapping sees the newly split pipes.
        base.Context.DefaultMapContext.Refresh();
        base.Context.DefaultMapContext.UpdateMapCacheIfRequired();
        m_pipeSnappingAgent.UpdateSnappingCache(m_pipeElement.ESRIFeatureClass);
      }
      catch (Exception)
      {
        // editing is still null when the failure happens in the proximity check, so only a started
        // edit operation is aborted.
        if (editing != null)
          editing.AbortEditing();
      }
    }

    public override void OnMouseMove(int button, int shift, int x, int y)
    {
      base.OnMouseMove(button, shift, x, y);
      base.Context.DefaultMapContext.UpdateScreen();
      IPoint rawSplitPoint = base.Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);

      // The preview is drawn only at snapped positions.
      if (m_pipeSnappingAgent.SnapPoint(rawSplitPoint))
        base.Context.DefaultMapContext.DrawGeometry(rawSplitPoint, m_defaultManholeSymbol);
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Buffers the point by the converted distance, queries pipes intersecting that buffer and
    /// returns true as soon as one pipe has its FromPoint or ToPoint inside or on the buffer.
    /// Example: a point 0.6 m from a pipe's start returns true; a point in the middle of a pipe
    /// whose ends are 20 m away matches the query, but both ends are disjoint, so the result is
    /// false. The filter is released in finally, including on the early return.
    /// </summary>
    private bool HasPipeEndPointNearby(IPoint potentialManholePoint, double distanceInMeter)
    {
      ISpatialFilter filter = null;
      try
      {
        IPoint correctManholePoint = Common.GeometryUtils.CopyAndProject<IPoint>(potentialManholePoint, m_pipeElement.ESRISpatialReference);
        double distance = Common.CommonUtils.ConvertMetersToSpatialReferenceUnits(distanceInMeter, m_pipeElement.ESRISpatialReference);
        ITopologicalOperator buffer = (ITopologicalOperator)correctManholePoint;
        IGeometry bufferGeometry = buffer.Buffer(distance);
        filter = Common.GdbUtils.CreateSpatialFilter(String.Empty, String.Empty, bufferGeometry, m_pipeElement.Fields.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);
        using (Common.FOGCursor cursor = Common.FOGCursor.MakeSearchCursor(m_pipeElement.ESRIFeatureClass, filter, true))
        {
          IRelationalOperator relOp = bufferGeometry as IRelationalOperator;
          foreach (IFeature feature in cursor.Features)
          {
            IPolyline polyline = feature.Shape as IPolyline;
            if (polyline != null)
            {
              // near to an end is near to a manhole: "too close"
              if (!relOp.Disjoint(polyline.FromPoint) || !relOp.Disjoint(polyline.ToPoint))
                return true;
            }
          }
        }
      }
      finally
      {
        Common.CommonUtils.ReleaseComObject(filter);
      }
      return false;
    }

    /// <summary>
    /// The pipe is looked up first; the manhole is then created at the same point, and both object
    /// ids are passed to SplitPipeByManhole.
    /// </summary>
    private void Perform(IPoint splitPoint)
    {
      int splitPipeObjectId = FindPipeToSplit(splitPoint);
      int newManholeObjectId = this.CurrentProject.Structure.Network.CreateManholeUnsafe(splitPoint);
      this.CurrentProject.Structure.Network.SplitPipeByManhole(splitPipeObjectId, newManholeObjectId);
    }

    /// <summary>
    /// Returns the OID of the first pipe the cursor yields that intersects the point, projected
    /// into the pipe spatial reference, or -1 when no pipe intersects. Where several pipes meet at
    /// the point, only the first is used.
    /// </summary>
    private int FindPipeToSplit(IPoint splitPoint)
    {
      int pipeObjectId = -1;
      IPoint correctSplitPoint = Common.GeometryUtils.CopyAndProject<IPoint>(splitPoint, m_pipeElement.ESRISpatialReference);
      ISpatialFilter filter = Common.GdbUtils.CreateSpatialFilter(String.Empty, String.Empty, correctSplitPoint, m_pipeElement.Fields.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);
      using (Common.FOGCursor cursor = Common.FOGCursor.MakeSearchCursor(m_pipeElement.ESRIFeatureClass, filter, true))
      {
        if (cursor.GetNext())
          pipeObjectId = cursor.CurrentFeature.OID;
      }
      // The projected copy and the filter are released here; the caller's point is left as it is.
      Common.CommonUtils.ReleaseComObjects(new object[] { filter, correctSplitPoint });
      return pipeObjectId;
    }

    #endregion
  }
}
