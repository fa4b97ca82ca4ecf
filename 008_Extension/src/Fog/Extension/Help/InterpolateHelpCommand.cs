/*
 * Defines a COM-visible help command for interpolation. Its caption, message and tooltip come from
 * the interpolate help resource, keyed to ProjectTypes.Unknown. Its HelpCode property returns
 * FogHelpCodes.Unknown rather than a dedicated interpolation code.
 */
namespace FOG.Extension.Help
{
  /// <summary>
  /// The help command that shows the interpolate help.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("A015172D-2612-454d-AAF7-370DDE5193D1")]
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Runtime.InteropServices.ProgId("FOG.Extension.Help.InterpolateHelpCommand")]
  public class InterpolateHelpCommand : HelpCommand
  {
    /// <summary>
    /// Default Constructor
    /// </summary>
    public InterpolateHelpCommand()
    {
      // Sets the caption, message and tooltip text during construction, using the same reset that
      // callers can invoke later.
      this.ResetCaptionMessageTooltip();
    }
    /// <override />
    public override void ResetCaptionMessageTooltip()
    {
      // Passes a one-element array holding only the interpolate help text.
      this.SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, new string[] { FOG.Extension.Properties.Resources.INTERPOLATE_HELP_COMMAND });
  }

    /// <summary>
    /// HelpCode
    /// </summary>
    protected override Interfaces.FogHelpCodes HelpCode { get { return Interfaces.FogHelpCodes.Unknown; } }
  }
}
