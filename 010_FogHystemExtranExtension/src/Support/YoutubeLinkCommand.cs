/*
 * Command that opens a fixed video page. It is enabled in every state, and its ValidateDemoMode
 * override is empty, so demo-mode checks do not block it.
 */
namespace Fog.HystemExtran.Extension.Support
{
  using System.Diagnostics;
  using System.Runtime.InteropServices;

  using FOG.Interfaces;
  using Fog.Extension.Impl;

  /// <summary>
  /// Opens the video channel in the default browser.
  /// </summary>
  [ComVisible(true)]
  [Guid("efee27b1-dd0c-4c35-a20b-5f3d740e8d12")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.Support.YoutubeLinkCommand")]
  public sealed class YoutubeLinkCommand : FogMxCommand
  {
    public YoutubeLinkCommand()
    {
      this.CommandName = "Fog_HystemExtran_Extension_Support_YoutubeLinkCommand";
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
      this.SetCaptionMessageTooltip(ProjectTypes.Unknown, "YouTube");
    }

    /// <summary>
    /// Checks no user or project, unlike commands that need a logged-on user.
    /// </summary>
    protected override bool IsEnabled()
    {
      return true;
    }

    protected override void ValidateDemoMode(DemoModeUsage demoMode)
    {
    }

    protected override void OnClicked()
    {
      // Process.Start hands the link to the shell, which opens it in the default browser. The
      // returned process is not kept.
      Process.Start("https://vendor-support.example/de/software/software-support/videos/?software=fog");
    }
  }
}
