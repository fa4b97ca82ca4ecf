/*
 * Adds an always-enabled help command that starts a download of a remote support client executable
 * through the shell's default handler. The caption, message and tooltip come from a resource
 * string, and demo mode validation is overridden with an empty body.
 */
namespace Fog.HystemExtran.Extension.Support
{
  using System;
  using System.Diagnostics;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  using FOG.Interfaces;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;

  [ComVisible(true)]
  [Guid("ADDC2D5B-AD57-4345-B6FC-DD00301DD01C")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.Support.TeamviewerQuickSupportLinkCommand")]
  public sealed class TeamviewerQuickSupportLinkCommand : FogMxCommand
  {
    public TeamviewerQuickSupportLinkCommand()
    {
      this.BitmapName = "Fog.HystemExtran.Extension.Support.res.Teamviewer.bmp";
      this.CommandName = "Fog_HystemExtran_Extension_Support_TeamviewerQuickSupportLinkCommand";
      this.ResetCaptionMessageTooltip();
    }

    public override void ResetCaptionMessageTooltip()
    {
      // string.Format with no arguments still parses the resource as a format string, so any
      // braces in the text must be doubled, or a FormatException is thrown.
      string quicksupport = string.Format(Resources.TEAMVIEWER_QUICK_SUPPORT);

      this.SetCaptionMessageTooltip(ProjectTypes.Unknown, quicksupport);
    }

    protected override bool IsDialogOpeningCommand
    {
      get
      {
        return true;
      }
    }

    protected override bool IsEnabled()
    {
      return true;
    }

    protected override void ValidateDemoMode(DemoModeUsage demoMode)
    {
    }

    protected override void OnClicked()
    {
      Process.Start("https://download.teamviewer.com/download/TeamViewerQS.exe");
    }
  }
}
