/*
 * Toolbar command that opens the application's About window through the extension's
 * FogApplication. Its caption comes from a resource template filled with the application name, and
 * it reports itself as enabled whenever asked.
 */
using Fog.Application;
using FOG.Interfaces;

namespace Fog.Extension.Base
{
   public abstract class AboutCommand : Fog.Extension.Impl.FogMxCommand
   {
      protected AboutCommand()
      {
         ResetCaptionMessageTooltip();
      }

      public override void ResetCaptionMessageTooltip()
      {
         SetCaptionMessageTooltip(ProjectTypes.Unknown, string.Format(FOG.Extension.Properties.Resources.ABOUT_FOG_COMMAND_TEMPLATE,
            AbstractApplicationDescription.ApplicationName));
      }

      protected override void OnClicked()
      {
         Extension.FogApplication.ShowAbout();
      }

      protected override void ValidateDemoMode(DemoModeUsage demoMode)
      {
         // A Forbidden demo mode returns here without reaching the base check; every other value
         // goes on to base.ValidateDemoMode.
         if (demoMode == DemoModeUsage.Forbidden)
         {
            return;
         }

         base.ValidateDemoMode(demoMode);
      }

      protected override bool IsEnabled()
      {
         return true;
      }
   }
}
