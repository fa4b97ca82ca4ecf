/*
 * Tool that passes a finished polygon sketch to the catchment's CreatDisjointCatchment inside a
 * workspace edit operation named by the CREATE_DISJOINT_AREA resource text. Unlike the create
 * tool, it does not calibrate, project or simplify the geometry, and it triggers no redraw. On an
 * exception the edit is aborted and the error is shown. The enabled state follows CanCreateArea
 * while editing, through LastEnabledState.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace Fog.Extension.Catchment.ToolBarCatchmentConstruction
{
  public abstract class CreateDisjointCatchmentTool : CatchmentEditingInteractiveTool
  {

    public CreateDisjointCatchmentTool()
    {
      CurrentCursor = Cursors.Cross;
      BitmapName = "Fog.Extension.Catchment.ToolBarCatchmentConstruction.res.CreateDisjointCatchmentTool.bmp";

      ResetCaptionMessageTooltip();
      CommandName = "Catchment_CreateDisjointCatchmentTool";
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.CREATE_DIFFERENCE_AREA,
        FOG.Extension.Properties.Resources.CREATE_DIFFERENCE_AREA_TOOLTIP, FOG.Extension.Properties.Resources.CREATE_DIFFERENCE_AREA);
    }

    public override void OnStopSelect(IGeometry selection)
    {
      if (CurrentProject != null)
      {
        var editor = FogWorkspaceEditingOperation.Create((CurrentProject.Structure).Workspace);

        try
        {
          editor.StartEditing();
          CurrentProject.Structure.Catchment.CreatDisjointCatchment(selection);
          editor.StopEditing(FOG.Extension.Properties.Resources.CREATE_DISJOINT_AREA);
        }
        catch (Exception ex)
        {
          editor.AbortEditing();
          Context.ShowUnknownErrorMessage(ex);
        }
      }
    }

    protected override bool IsEnabled()
    {
      if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
      {
        // Storing the result in LastEnabledState makes the base class deactivate the tool when
        // creation stops being possible.
        LastEnabledState = CurrentProject.Structure.Catchment.CanCreateArea;
        return LastEnabledState;
      }

      LastEnabledState = false;
      return LastEnabledState;
    }
  }
}
