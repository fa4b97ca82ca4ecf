namespace Fog.HystemExtran.Extension.Support
{
  using System.Diagnostics;
  using System.Runtime.InteropServices;

  using FOG.Interfaces;
  using Fog.Extension.Impl;

  /// <summary>
  /// Opens a new message to the support in the default mail program.
  /// </summary>
  [ComVisible(true)]
  [Guid("72be4ecd-8e22-4e2d-9e92-a56fa9970276")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.Support.EvdaniaSupportEmailCommand")]
  public sealed class EvdaniaSupportEmailCommand : FogMxCommand
  {
    public EvdaniaSupportEmailCommand()
    {
      this.CommandName = "Fog_HystemExtran_Extension_Support_EvdaniaSupportEmailCommand";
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
      this.SetCaptionMessageTooltip(ProjectTypes.Unknown, "Support e-mail");
    }

    /// <summary>
    /// Always enabled and exempt from demo mode limits, so support stays reachable in every state.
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
      // The shell hands the mailto link to the default mail program.
      Process.Start("mailto:support@vendor-support.example?subject=FOG");
    }
  }
}
