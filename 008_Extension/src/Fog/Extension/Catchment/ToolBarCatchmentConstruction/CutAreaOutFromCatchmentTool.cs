/*
 * Tool that cuts the finished polygon sketch out of existing areas through the catchment editor's
 * Cutter, inside a workspace edit operation named by the CUT_AREA_OUT resource text. On an
 * exception it aborts the edit and shows the error. While editing, the enabled state follows the
 * cutter's CanCutOut and is stored in LastEnabledState, so the tool deactivates itself when
 * cutting becomes impossible.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace Fog.Extension.Catchment.ToolBarCatchmentConstruction
{
  public abstract class CutAreaOutFromCatchmentTool : CatchmentEditingInteractiveTool
  {
    protected CutAreaOutFromCatchmentTool()
    {
      CurrentCursor = Cursors.Cross;
      BitmapName = "Fog.Extension.Catchment.ToolBarCatchmentConstruction.res.CutAreaOutFromCatchmentTool.bmp";

      ResetCaptionMessageTooltip();
      CommandName = "Catchment_CutAreaOutFromCatchmentTool";
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.CUT_POLYGON_OUT_FROM_AREAS_TOOL,
        FOG.Extension.Properties.Resources.CUT_POLYGON_OUT_FROM_AREAS_TOOL_TOOLTIP,
        FOG.Extension.Properties.Resources.CUT_POLYGON_OUT_FROM_AREAS_TOOL);
    }

    public override void OnStopSelect(ESRI.ArcGIS.Geometry.IGeometry selection)
    {
      var editor = FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);

      try
      {
        editor.StartEditing();

        // The sketch geometry is passed to the cutter as received, with no calibration or
        // projection in this tool.
        CurrentProject.Structure.Catchment.CatchmentEditor.Cutter.CutOut(selection);

        editor.StopEditing(FOG.Extension.Properties.Resources.CUT_AREA_OUT);
      }
      catch (Exception ex)
      {
        editor.AbortEditing();
        Context.ShowUnknownErrorMessage(ex);
      }
    }

    protected override bool IsEnabled()
    {
      if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
      {
        LastEnabledState
          = CurrentProject.Structure.Catchment.CatchmentEditor.Cutter.CanCutOut;

        return LastEnabledState;
      }

      LastEnabledState = false;
      return LastEnabledState;
    }
  }
}
