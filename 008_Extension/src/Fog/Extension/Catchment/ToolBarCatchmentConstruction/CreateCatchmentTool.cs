/*
 * Tool that turns a finished polygon sketch into a new runoff area. The geometry is calibrated and
 * projected to the spatial reference of the selected runoff area type and simplified.
 * CreateNewAreaFromUi then runs inside a workspace edit operation, and that type's layer is
 * redrawn. While editing, the enabled state follows the catchment's CanCreateArea and is stored in
 * LastEnabledState, so the tool deactivates when it becomes false.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace Fog.Extension.Catchment.ToolBarCatchmentConstruction
{
  public abstract class CreateCatchmentTool : CatchmentEditingInteractiveTool
  {
    protected CreateCatchmentTool()
    {
      CurrentCursor = Cursors.Cross;
      BitmapName = "Fog.Extension.Catchment.ToolBarCatchmentConstruction.res.CreateCatchmentTool.bmp";

      ResetCaptionMessageTooltip();
      CommandName = "Catchment_CreateCatchmentTool";
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.CREATE_AREA,
        FOG.Extension.Properties.Resources.CREATE_AREA_TOOLTIP, FOG.Extension.Properties.Resources.CREATE_AREA);
    }

    public override void OnStopSelect(ESRI.ArcGIS.Geometry.IGeometry selection)
    {
      var editor = FogWorkspaceEditingOperation.Create((CurrentProject.Structure).Workspace);

      try
      {
        if (CurrentProject != null)
        {
          // The target element is the currently selected item among the project's runoff area
          // types.
          var element = (CurrentProject.Structure.RunoffAreaTypes).SelectedItem.Element;
          GeometryUtils.Calibrate(selection, element.ESRISpatialReference);
          GeometryUtils.Project(selection, element.ESRISpatialReference);
          GeometryUtils.Simplify(selection, true);

          editor.StartEditing();
          CurrentProject.Structure.Catchment.CreateNewAreaFromUi(selection);
          editor.StopEditing(FOG.Extension.Properties.Resources.CREATE_AREA);
          Context.DefaultMapContext.Refresh(element.ESRIFeatureLayer);
        }
      }
      catch (Exception ex)
      {
        // Any failure during preparation or creation aborts the edit operation and shows the
        // exception.
        editor.AbortEditing();
        Context.ShowUnknownErrorMessage(ex);
      }
    }

    protected override bool IsEnabled()
    {
      if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
      {
        LastEnabledState = CurrentProject.Structure.Catchment.CanCreateArea;
        return LastEnabledState;
      }

      LastEnabledState = false;
      return LastEnabledState;
    }
  }
}
