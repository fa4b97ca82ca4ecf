/*
 * Defines a COM-visible help command for the import feature. Its constructor sets the caption,
 * message and tooltip from one import help resource string, keyed to ProjectTypes.Unknown. The
 * help code it reports is ToolbarImport.
 */
namespace FOG.Extension.Help
{
  /// <summary>
  /// Provides capability to execute FOG import help selection sequence.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("33C5551E-C4BD-4c44-998D-CC0F509D0018")]
  [System.Runtime.InteropServices.ProgId("FOG.Extension.Help.ImportHelpCommand")]
  [System.Runtime.InteropServices.ComVisible(true)]
  public class ImportHelpCommand : HelpCommand
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public ImportHelpCommand()
    {
      // Calls the overridable reset from the constructor so that each new instance already holds
      // its caption, message and tooltip text.
      this.ResetCaptionMessageTooltip();
    }

    /// <override />
    public override void ResetCaptionMessageTooltip()
    {
      this.SetCaptionMessageTooltip(Interfaces.ProjectTypes.Unknown, new string[] { FOG.Extension.Properties.Resources.IMPORT_HELP_COMMAND});
    }

    /// <summary>
    /// HelpCode
    /// </summary>
    protected override Interfaces.FogHelpCodes HelpCode
    {
      get
      {
        // The ToolbarImport code is what distinguishes this command from the other help commands,
        // which differ only in resource text and code.
        return FOG.Interfaces.FogHelpCodes.ToolbarImport;
      }
    }
  }
}
