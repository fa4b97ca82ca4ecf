/*
 * A map tool that lets the user drag a rectangle or click a point, and passes the resulting
 * geometry to the catchment's connection-point assigned-item detector. Clicking the tool starts a
 * rectangle selection, OnStopSelect receives the finished geometry, and deactivation breaks any
 * pending selection. The tool is enabled only while that detector exists.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ArcGisSystem.MapSelection;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project.Catchment;
using static System.Diagnostics.Trace;

namespace Fog.Extension.Catchment
{
  public abstract class FlashConnectedObjectsTool : FogMxTool
  {
    protected FlashConnectedObjectsTool()
    {
      CurrentCursor = Cursors.Cross;

      BitmapName = "Fog.Extension.Catchment.res.FlashConnectedObjectsTool.bmp";

      ResetCaptionMessageTooltip();
      CommandName = "Catchment_FlashConnectedObjectsTool";
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.FLASH_CONNECTED_OBJECTS_TOOL_MESSAGE);
      
      // HystemExtran7 projects get their own caption text on top of the default one set for
      // ProjectTypes.Unknown.
      SetCaptionMessageTooltip(ProjectTypes.HystemExtran7, FOG.Extension.Properties.Resources.SELECT_ASSIGNED_AREA);
    }

    protected override void OnClicked()
    {
      m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
    }

    public override bool OnDeactivate()
    {
      if (m_mapSelection != null)
      {
        m_mapSelection.BreakSelect();
        m_mapSelection = null;
      }

      return base.OnDeactivate();
    }

    public override void OnStopSelect(IGeometry selection)
    {
      try
      {
        var detector = CurrentProject.Structure.Catchment.ConnectionPointAssignedItemDetector;
        if (detector == null)
        {
          return;
        }

        string errorMessage;
        // CanDetect reports why detection is impossible; with an empty message the tool returns
        // silently.
        if (!detector.CanDetect(out errorMessage))
        {
          if (!string.IsNullOrEmpty(errorMessage))
          {
            Context.ShowWarningMessage(errorMessage);
          }

          return;
        }

        var envelope = selection.Envelope;
        // A drag that yields a line (exactly one of width or height is zero) is ignored.
        if (envelope.Width == 0 && envelope.Height > 0 || envelope.Width > 0 && envelope.Height == 0)
        {
          return;
        }

        // A plain click gives a zero-size envelope, which is widened into a circle around its
        // upper-left corner. The radius is the map distance covered by 7 screen pixels
        // horizontally; if 7 pixels span 3.5 map units, the buffer radius is 3.5.
        if (envelope.Width == 0 && envelope.Height == 0)
        {
          double mapDistance = Math.Abs(Context.DefaultMapContext
            .GetMapPointFromMouseCoord(0, 0).X - Context.DefaultMapContext.GetMapPointFromMouseCoord(7, 0).X);

          selection = ((ITopologicalOperator)selection.Envelope.UpperLeft).Buffer(mapDistance);
        }

        // The geometry is calibrated to the Manhole element's spatial reference before detection.
        GeometryUtils.Calibrate(selection, CurrentProject.Structure["Manhole"]
          .ESRISpatialReference);
        detector.Detect(selection);
      }
      catch (Exception ex)
      {
        // Exceptions are only written to the trace output; the user sees nothing.
        WriteLine(ex.ToString());
      }
    }

    protected override bool IsEnabled()
    {
      return base.IsEnabled() && CurrentProject.Structure.Catchment.ConnectionPointAssignedItemDetector != null;
    }
  }
}
