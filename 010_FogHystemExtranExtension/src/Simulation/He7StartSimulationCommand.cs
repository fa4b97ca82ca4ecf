namespace Fog.HystemExtran.Extension.Simulation
{
  using System;
  using System.Runtime.InteropServices;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;
  using FOG.Interfaces;

  /// <summary>
  ///   Implementation of a command for starting an extended simulation on the Hystem Extran Model
  /// </summary>
  [Guid("5098713b-61a6-486d-b00e-673bee573b88")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Simulation.He7StartSimulationCommand")]
  [ClassInterface(ClassInterfaceType.None)]
  public class He7StartSimulationCommand : FogMxCommand
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="He7StartSimulationCommand"/> class.
    /// </summary>
    public He7StartSimulationCommand()
    {
      // The bitmap is looked up as an embedded resource by this full name, so it must match the
      // namespace path and file name of the resource.
      BitmapName = "Fog.HystemExtran.Extension.Simulation.res.SimulationStartCommand.bmp";
      ResetCaptionMessageTooltip();
      // The command name must stay unique and stable, because the host identifies the command by
      // it.
      CommandName = "Fog_HystemExtran_Extension_Simulation_He7StartSimulationCommand";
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
      // Only a caption is given, so the message and tooltip are left to the base class handling of
      // a one element array.
      SetCaptionMessageTooltip(ProjectTypes.Unknown, new string[1] { Properties.Resources.SET_UP_EXTRAN_SIMULATION });
    }

    /// <summary>
    ///   <see cref="OnClicked" />.
    /// </summary>
    protected override void OnClicked()
    {
      try
      {
        CurrentProject.Structure.Simulation.StartSimulation();
      }
      catch (Exception uex)
      {
        // Any failure of the simulation start is reported to the user instead of escaping into the
        // host application.
        Context.ShowUnknownErrorMessage(uex);
      }
    }
  }
}
