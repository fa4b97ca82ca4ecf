/*
 * Opens the parameter set manager of a Hystem Extran 7 project from a toolbar button. The button
 * is enabled only for projects of that type, and a click shows the manager owned by the
 * application window, with duplicate IDs reported apart from other errors.
 */
namespace Fog.HystemExtran.Extension.Simulation
{
  using System;
  using System.Runtime.InteropServices;
  using FOG.Common;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;
  using FOG.Interfaces;
  using FOG.Project.Objects.Row;

  /// <summary>
  ///   Implementation of a command for showing the simulation parameters of the Hystem Extran model
  /// </summary>
  [Guid("fcc7409c-296e-443f-85b4-755663193de2")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Simulation.SimulationParametersCommand")]
  [ClassInterface(ClassInterfaceType.None)]
  public class SimulationParametersCommand : FogMxCommand
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="SimulationParametersCommand"/> class.
    /// </summary>
    public SimulationParametersCommand()
    {
      BitmapName = "Fog.HystemExtran.Extension.Simulation.res.SimulationParametersCommand.bmp";
      ResetCaptionMessageTooltip();
      CommandName = "Fog_HystemExtran_Extension_Simulation_SimulationParametersCommand";
    }

    protected override bool IsDialogOpeningCommand
    {
      get
        {
        return true;
      }
    }

    /// <summary>
    ///   Resets the caption, message and tooltip.
    /// </summary>
    public override void ResetCaptionMessageTooltip()
    {
      // The caption resource is given both first and third, with the tooltip resource between
      // them.
      SetCaptionMessageTooltip(
        ProjectTypes.Unknown,
        new string[3] {Properties.Resources.SIMULATION_PARAMETERS_COMMAND_CAPTION, Properties.Resources.SIMULATION_PARAMETERS_COMMAND_TOOLTIP, Properties.Resources.SIMULATION_PARAMETERS_COMMAND_CAPTION});
    }

    /// <summary>
    ///   <see cref="OnClicked" />.
    /// </summary>
    protected override void OnClicked()
    {
      try
      {
        // Without an open project the click does nothing.
        if (CurrentProject == null)
        {
          return;
        }

        CurrentProject.Structure.ParameterSetManager.Show(Context.ApplicationWnd);
      }
      catch (NotUniqueIdException nuex)
      {
        // A duplicate ID gets its own message: the exception text, a blank line and advice to
        // delete the duplicates by hand.
        Context.ShowErrorMessage(
          nuex.Message + Environment.NewLine + Environment.NewLine + FOG.Common.Properties.Resources.DELETE_DUPLICATES_MANUALLY);
        return;
      }
      catch (Exception uex)
      {
        Context.ShowUnknownErrorMessage(uex);
      }
    }

    protected override bool IsEnabled()
    {
      // Enabled only when the base check passes and the project is Hystem Extran 7; any other
      // project type, Unknown included, disables it.
      if ((!base.IsEnabled()) || (CurrentProjectType != ProjectTypes.HystemExtran7))
      {
        return false;
      }

      return true;
    }
  }
}
