/*
 * Defines a COM-visible help command for the longitudinal profile. Its caption, message and
 * tooltip come from one resource string, and it reports the LongitudinalProfile help code.
 */
namespace FOG.Extension.Help
{
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("A2BEDA8C-59CA-419f-92AD-353804F23A9D")]
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Runtime.InteropServices.ProgId("FOG.Extension.Help.LongitudinalProfileHelpCommand")]
  public class LongitudinalProfileHelpCommand : HelpCommand
  {
    public LongitudinalProfileHelpCommand()
    {
      // Fills the caption, message and tooltip when the object is constructed.
      this.ResetCaptionMessageTooltip();
    }
    public override void ResetCaptionMessageTooltip()
    {
      this.SetCaptionMessageTooltip(Interfaces.ProjectTypes.Unknown, new string[] {Properties.Resources.LONGITUDINAL_PROFILE_HELP_COMMAND});
    }
    protected override Interfaces.FogHelpCodes HelpCode
    {
      // This code identifies the longitudinal profile help topic.
      get { return Interfaces.FogHelpCodes.LongitudinalProfile; }
    }
  }
}
