/*
 * Defines a COM-visible help command for simulation results. Its constructor fills the caption,
 * message and tooltip from one resource string under ProjectTypes.Unknown. Its help code is
 * ShowSimulationResults.
 */
namespace FOG.Extension.Help
{
  /// <summary>
  /// SimulationResultsHelpCommand
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("B8FCD8C7-F628-4fbf-A146-D123E08BDBB9")]
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Runtime.InteropServices.ProgId("FOG.Extension.Help.SimulationResultsHelpCommand")]
  public class SimulationResultsHelpCommand : HelpCommand
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SimulationResultsHelpCommand" /> class.
    /// </summary>
    public SimulationResultsHelpCommand()
    {
      // Reuses the public reset so that construction and a later reset produce the same text.
      ResetCaptionMessageTooltip();
    }
    /// <override />
    public override void ResetCaptionMessageTooltip()
    {
      // Unknown is the project type key, and the array holds the single simulation results help
      // string.
      SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,new string[] { FOG.Extension.Properties.Resources.SIMULATION_RESULTS_HELP_COMMAND });
    }

    /// <summary>
    /// HelpCode
    /// </summary>
    protected override Interfaces.FogHelpCodes HelpCode { get { return Interfaces.FogHelpCodes.ShowSimulationResults; } }
  }
}
