/*
 * Abstract button whose click shows TimeManagementForm, a panel of time-step controls.
 * CreateMainForm builds the form, lets a subclass bind concrete commands to its buttons, and hooks
 * the form's visibility and disposal. While the form is visible, UpdateInfo follows the timer's
 * CurrentTimeStepChanged event to refresh the step fields, and a project change closes the form.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using FOG.Common;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project;

using FOG.Extension.Properties;

namespace Fog.Extension.TimeManagement
{
  [CLSCompliant(false), ComVisible(false)]
  public abstract class TimeStepManagementCommand : FogMxCommand
  {
    protected TimeStepManagementCommand()
    {
      ButtonType = FogButtonTypes.Form;
      BitmapName = "Fog.Extension.TimeManagement.res.TimeStepManagementCommand.bmp";
      ResetCaptionMessageTooltip();
      CommandName = "FOGTimeManagement_TimeStepManagementCommand";
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.TIME_STEP_MANAGEMENT_COMMAND);
    }

    protected override FOGForm CreateMainForm()
    {
      var f = new TimeManagementForm(Extension);

      LinkCommandsToFormControls(f);

      f.VisibleChanged += MainForm_VisibleChanged;
      f.Disposed += MainForm_Disposed;

      return f;
    }

    protected override void OnCurrentProjectChanged()
    {
      CloseAttachedDialog();
    }

    /// <summary>
    /// Enabled as the base command is (extension enabled, user logged on), whatever the project
    /// state.
    /// </summary>
    protected override bool IsEnabled()
    {
      return base.IsEnabled();
    }

    /// <summary>
    /// Implementations pass their concrete command types to the form's Add methods.
    /// </summary>
    protected abstract void LinkCommandsToFormControls(TimeManagementForm form);

    void MainForm_VisibleChanged(object sender, EventArgs e)
    {
      var timer = CurrentProject?.Structure.Simulation?.ResultManager.SimulationTimer;

      if (timer == null)
        return;

      // On showing, the fields are filled at once, and the handler is removed before being added
      // so repeated show events leave one subscription. On hiding, the handler is removed so a
      // hidden form is not updated.
      if (IsAttachedDialogVisible())
      {
        UpdateInfo(0);
        timer.CurrentTimeStepChanged -= UpdateInfo;
        timer.CurrentTimeStepChanged += UpdateInfo;
      }
      else
        timer.CurrentTimeStepChanged -= UpdateInfo;
    }

    void MainForm_Disposed(object sender, EventArgs e)
    {
      var form = sender as Form;
      if (form == null)
        return;

      form.VisibleChanged -= MainForm_VisibleChanged;
      form.Disposed -= MainForm_Disposed;
    }

    /// <summary>
    /// The event's step argument is ignored because every value is read again from the timer; any
    /// exception is swallowed so a timer event never fails.
    /// </summary>
    void UpdateInfo(long currentTimeStep)
    {
      try
      {
        IFogSimulation simulation = CurrentProject?.Structure.Simulation;

        if (simulation == null)
          return;

        var f = MainForm as TimeManagementForm;
        if (f == null)
          return;

        IFogResultManager resultManager = simulation.ResultManager;

        if (!resultManager.SimulationResultExists)
          return;

        ISimulationTimer timer = resultManager.SimulationTimer;

        f.FirstStep = ConvertToTime(timer.FirstTimeStep);
        f.CurrentStep = ConvertToTime(timer.CurrentTimeStep);
        f.LastStep = ConvertToTime(timer.LastTimeStep);
        f.StepCount = timer.TimeStepCount.ToString();
      }
      catch (Exception)
      {
        // ignored
      }
    }

    /// <summary>
    /// Uses TimeSpan's default format; for example, 3725 s gives 01:02:05 and 90061 s gives
    /// 1.01:01:01.
    /// </summary>
    static string ConvertToTime(long seconds)
    {
      return TimeSpan.FromSeconds(seconds).ToString();
    }
  }
}
