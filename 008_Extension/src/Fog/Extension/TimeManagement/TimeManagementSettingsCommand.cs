/*
 * Abstract button that opens TimeManagementSettingDialog for the project's simulation timer,
 * seeded with the timer's update interval and step, and writes both back only after OK. It is
 * enabled only while results exist and the timer is not in animation mode, so these settings are
 * edited only outside an animation.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project;

using FOG.Extension.Properties;

namespace Fog.Extension.TimeManagement
{
  [CLSCompliant(false), ComVisible(false)]
  public abstract class TimeManagementSettingsCommand : FogMxCommand
  {
    /// <summary>
    /// The timer holds the step only as a TimeSpan, so the unit last confirmed in the dialog is
    /// kept here and offered the next time; until the first OK it is the enum's default.
    /// </summary>
    TimeUnits m_demoStepUnits;

    protected TimeManagementSettingsCommand()
    {
      BitmapName = "Fog.Extension.TimeManagement.res.TimeManagementSettingsCommand.bmp";
      ResetCaptionMessageTooltip();
      CommandName = "FOGTimeManagement_TimeManagementSettingsCommand";
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(ProjectTypes.Unknown,
        Resources.TIME_MANAGEMENT_SETTING_CAPTION,
        Resources.TIME_MANAGEMENT_SETTING_MESSAGE,
        Resources.TIME_MANAGEMENT_SETTING_TOOLTIP);
    }

    protected override void OnClicked()
    {
      using (TimeManagementSettingDialog dialog = new TimeManagementSettingDialog())
      {
        ISimulationTimer timer = CurrentProject.Structure.Simulation.ResultManager.SimulationTimer;

        dialog.DemonstrationUpdatePeriod = timer.AnimationTimerUpdateInterval;
        dialog.DemonstrationStep = timer.AnimationStep;
        // Units are set after the step, so the step box ends up showing the step in these units.
        dialog.DemonstrationStepUnits = m_demoStepUnits;

        if (dialog.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
        {
          m_demoStepUnits = dialog.DemonstrationStepUnits;

          timer.AnimationTimerUpdateInterval = dialog.DemonstrationUpdatePeriod;
          timer.AnimationStep = dialog.DemonstrationStep;
        }
      }
    }

    protected override bool IsEnabled()
    {
      if (!base.IsEnabled())
        return false;

      if (IsCurrentProjectHystemExtran)
        return false;

      try
      {
        var resultManager = CurrentProject.Structure.Simulation?.ResultManager;

        return resultManager != null &&
          resultManager.SimulationResultExists &&
          !resultManager.SimulationTimer.IsAnimationMode;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
