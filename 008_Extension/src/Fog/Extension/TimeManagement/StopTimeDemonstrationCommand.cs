/*
 * Abstract button that ends a running result animation and rewinds it to the first time step. It
 * is enabled only when the project is not a HystemExtran one, has simulation results, and its
 * timer is in animation mode, the reverse of TimeManagementSettingsCommand's condition.
 */
using System;
using System.Runtime.InteropServices;

using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project;

using FOG.Extension.Properties;

namespace Fog.Extension.TimeManagement
{
  [CLSCompliant(false)]
  [ComVisible(false)]
  public abstract class StopTimeDemonstrationCommand : FogMxCommand
  {
    protected StopTimeDemonstrationCommand()
    {
      BitmapName = "Fog.Extension.TimeManagement.res.StopTimeDemonstrationCommand.bmp";
      ResetCaptionMessageTooltip();
      CommandName = "FOGTimeManagement_StopTimeDemonstrationCommand";
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.STOP_TIME_DEMONSTRATION_COMMAND);
    }

    protected override void OnClicked()
    {
      IFogResultManager resultManager = CurrentProject.Structure.Simulation.ResultManager;
      resultManager.SimulationTimer.StopTimeAnimation();
      resultManager.SimulationTimer.GoToFirstTimeStep();
    }

    protected override bool IsEnabled()
    {
      if (!base.IsEnabled())
        return false;

      if (IsCurrentProjectHystemExtran)
        return false;

      // A missing simulation gives a null result manager and a disabled button; any exception
      // while probing the timer also disables the button instead of propagating.
      try
      {
        var resultManager = CurrentProject.Structure.Simulation?.ResultManager;

        return resultManager != null &&
          resultManager.SimulationResultExists &&
          resultManager.SimulationTimer.IsAnimationMode;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
