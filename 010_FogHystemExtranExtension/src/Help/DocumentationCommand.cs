/*
 * A command that opens the online documentation page. It is always enabled, carries the caption
 * "Documentation" for the unknown project type, and does nothing in its demo-mode check.
 */
namespace Fog.HystemExtran.Extension.Help
{
  using System.Diagnostics;
  using System.Runtime.InteropServices;

  using FOG.Interfaces;
  using Fog.Extension.Impl;

  /// <summary>
  /// Opens the online documentation in the default browser.
  /// </summary>
  [ComVisible(true)]
  [Guid("ebdb3ac0-a9f0-4b65-9092-2f00a45109f9")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.Help.DocumentationCommand")]
  public sealed class DocumentationCommand : FogMxCommand
  {
    public DocumentationCommand()
    {
      // The command name is the ProgId with its dots replaced by underscores.
      this.CommandName = "Fog_HystemExtran_Extension_Help_DocumentationCommand";
      // The caption is set once here, right after the name.
      this.ResetCaptionMessageTooltip();
    }

    protected override bool IsDialogOpeningCommand
    {
      get
      {
        return true;
      }
    }

    public override void ResetCaptionMessageTooltip()
    {
      this.SetCaptionMessageTooltip(ProjectTypes.Unknown, "Documentation");
    }

    protected override bool IsEnabled()
    {
      return true;
    }

    /// <summary>
    /// Left empty, so demo mode places no limit on this command.
    /// </summary>
    protected override void ValidateDemoMode(DemoModeUsage demoMode)
    {
    }

    protected override void OnClicked()
    {
      // Passes the documentation address to Process.Start; the returned process is not kept.
      Process.Start("https://vendor-support.example/de/software/software-support/dokumentation/?software=fog");
    }
  }
}
