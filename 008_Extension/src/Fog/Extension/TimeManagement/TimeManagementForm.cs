/*
 * Panel of seven host controls, one for each time-step command, plus text boxes for the first,
 * current and last step and the step count. Each Add method binds a command type to its button
 * through AddCommand, which turns the type into a COM ProgID and registers the control under it
 * with the button manager. m_hostControls records each pairing so that Dispose can unregister them
 * all.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using FOG.Common;
using FOG.Interfaces;

namespace Fog.Extension.TimeManagement
{
  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class TimeManagementForm : FOGForm
  {
    /// <summary>
    /// Keyed by ProgID, so binding the same command type twice keeps only the last control.
    /// </summary>
    readonly Dictionary<string, IFOGHostControl> m_hostControls = new Dictionary<string, IFOGHostControl>();

    IBelnoTra m_belnoTra;

    public TimeManagementForm(IBelnoTra belnoTra)
    {
      InitializeComponent();

      m_belnoTra = belnoTra;
    }

    public string FirstStep
    {
      // ReSharper disable once UnusedMember.Global
      get { return txtFirstStep.Text; }
      // Null is shown as an empty box; the other three setters do the same.
      set { txtFirstStep.Text = value ?? string.Empty; }
    }

    public string CurrentStep
    {
      // ReSharper disable once UnusedMember.Global
      get { return txtCurrentStep.Text; }
      set { txtCurrentStep.Text = value ?? string.Empty; }
    }

    public string LastStep
    {
      // ReSharper disable once UnusedMember.Global
      get { return txtLastStep.Text; }
      set { txtLastStep.Text = value ?? string.Empty; }
    }

    public string StepCount
    {
      // ReSharper disable once UnusedMember.Global
      get { return txtStepCount.Text; }
      set { txtStepCount.Text = value ?? string.Empty; }
    }

    public void AddFirstTimeStepCommandType(Type commandType)
    {
      // Each Add method fixes the expected base class, so a type meant for another button is
      // ignored and not bound.
      AddCommand(typeof(FirstTimeStepCommand), commandType, chbFirstStep);
    }

    public void AddPreviousTimeStepCommandType(Type commandType)
    {
      AddCommand(typeof(PreviousTimeStepCommand), commandType, chbPreviousStep);
    }

    public void AddRunTimeDemonstrationCommandType(Type commandType)
    {
      AddCommand(typeof(RunTimeDemonstrationCommand), commandType, chbStart);
    }

    public void AddPauseTimeDemonstrationCommandType(Type commandType)
    {
      AddCommand(typeof(PauseTimeDemonstrationCommand), commandType, chbPause);
    }

    public void AddStopTimeDemonstrationCommandType(Type commandType)
    {
      AddCommand(typeof(StopTimeDemonstrationCommand), commandType, chbStop);
    }

    public void AddNextTimeStepCommandType(Type commandType)
    {
      AddCommand(typeof(NextTimeStepCommand), commandType, chbNextStep);
    }

    public void AddLastTimeStepCommandType(Type commandType)
    {
      AddCommand(typeof(LastTimeStepCommand), commandType, chbLastStep);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();

        // Unregistering happens only once: clearing m_belnoTra makes a second Dispose skip it, and
        // with no manager nothing was ever registered.
        if (m_belnoTra != null)
        {
          foreach (var kvp in m_hostControls)
            m_belnoTra.ButtonManager.UnregisterNETControl(kvp.Key, kvp.Value);

          m_belnoTra = null;
        }
      }

      base.Dispose(disposing);
    }

    void AddCommand(Type baseCommandType, Type commandType, IFOGHostControl hostControl)
    {
      if (!IsAppropriateCommandType(baseCommandType, commandType))
        return;

      string progID = Marshal.GenerateProgIdForType(commandType);

      m_hostControls[progID] = hostControl;

      // Unregistering first means a repeated call for the same ProgID and control leaves one
      // registration, not two; with no manager, the pairing is still recorded but nothing is
      // registered.
      m_belnoTra?.ButtonManager.UnregisterNETControl(progID, hostControl);
      m_belnoTra?.ButtonManager.RegisterNETControl(progID, hostControl);
    }

    static bool IsAppropriateCommandType(Type baseCommandType, Type commandType)
    {
      // Abstract types, types not derived from the base command, and types hidden from COM are all
      // rejected.
      return !commandType.IsAbstract &&
        commandType.IsSubclassOf(baseCommandType) &&
        Marshal.IsTypeVisibleFromCom(commandType);
    }
  }
}
