/*
 * Defines the command that opens the host application's About box. Its caption comes from a
 * resource template filled with the application name. It reports itself enabled at all times. A
 * Forbidden demo mode is tolerated here instead of being passed to the base check.
 */
using System;
using System.Linq;

using FOG.Interfaces;
using FOG.Common;
using FOG.Project.ApplicationManagement;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
    /// <summary>
    /// Summary description for AboutCommand.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.Base.AboutCommand")]
    [System.Runtime.InteropServices.Guid("9472AA81-A42D-48ab-A425-535BD0ED5C7B")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class AboutCommand : FogMxCommand
    {
        public AboutCommand()
        {
            this.ResetCategory();
            this.ResetCaptionMessageTooltip();

            this.m_commandName = "Base_AboutCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            // The template is filled with AbstractApplicationDescription.ApplicationName, so the
            // caption follows whatever application name is configured.
            this.SetCaptionMessageTooltip(
                FOG.Interfaces.ProjectTypes.Unknown,
                new String[]
                    {
                        String.Format(Resources.ABOUT_FOG_COMMAND_TEMPLATE, AbstractApplicationDescription.ApplicationName),
                    });
        }

        protected override void OnClicked()
        {
            this.Extension.FogApplication.ShowAbout();
        }

        protected override bool IsEnabled()
        {
            // Returns true without calling base.IsEnabled, so none of the base enabling conditions
            // apply to this command.
            return true;
        }

        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            // A Forbidden demo mode is ignored here; every other value goes to the base
            // validation.
            if (demoMode == DemoModeUsage.Forbidden)
            {
                return;
            }

            base.ValidateDemoMode(demoMode);
        }
    }
}
