/*
 * A command that runs the catchment geometry repairer on the current project's structure and shows
 * any exception as an unknown-error message. It is enabled only while the current project is not
 * in an edit session, the opposite of the catchment editing tools.
 */
using System;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project.Catchment.Repair;

namespace Fog.Extension.Catchment
{
  public abstract class RepairGeometriesCommand : FogMxCommand
  {
    protected RepairGeometriesCommand()
    {
      CommandName = "Catchment_RepairGeometriesCommand";
      BitmapName = "Fog.Extension.Catchment.res.RepairGeometriesCommand.bmp";
      ResetCaptionMessageTooltip();
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Common.Properties.Resources.REPAIR_GEOMETRIES_COMMAND);
    }

    protected override void OnClicked()
    {
      try
      {
        new FogCatchmentGeometryRepairer(CurrentProject.Structure).RepairGeometries();
      }
      catch (Exception ex)
      {
        Context.ShowUnknownErrorMessage(ex);
      }
    }

    protected override bool IsEnabled()
    {
      return base.IsEnabled() && !Extension.Editor.IsEditingCurrentProject;
    }
  }
}
