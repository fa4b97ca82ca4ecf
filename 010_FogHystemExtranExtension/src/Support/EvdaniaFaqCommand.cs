/*
 * Adds an always-enabled help command that opens the support FAQ web page through the system's
 * default handler. Its caption is the fixed text "FAQ". It overrides demo mode validation with an
 * empty body, which skips whatever checks the base class performs.
 */
namespace Fog.HystemExtran.Extension.Support
{
  using System;
  using System.Diagnostics;
  using System.Runtime.InteropServices;

  using FOG.Interfaces;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;

  [ComVisible(true)]
  [Guid("43038542-CE1C-4050-915E-E5CC7CDA383D")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.Support.EvdaniaFaqCommand")]
  public sealed class EvdaniaFaqCommand : FogMxCommand
  {
    public EvdaniaFaqCommand()
    {
      this.CommandName = "Fog_HystemExtran_Extension_Support_EvdaniaFaqCommand";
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
      string faq = "FAQ";

      this.SetCaptionMessageTooltip(ProjectTypes.Unknown, faq);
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
      // Process.Start with a URL hands the address to the shell's default handler. There is no
      // try/catch around it, so an exception leaves OnClicked.
      Process.Start("https://vendor-support.example/de/software/software-support/faq/?software=fog");
    }
  }
}
