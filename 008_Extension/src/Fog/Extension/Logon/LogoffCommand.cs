/*
 * Simple button that logs the current user off through the project repository. It is enabled only
 * while the configuration manager holds a current user, and an unauthorized-access failure during
 * logoff is shown as a warning.
 */
using System;
using FOG.Extension.Properties;
using FOG.Project;
using Fog.Extension.Impl;
using FOG.Interfaces;
using System.Security;

namespace Fog.Extension.Logon
{
    public abstract class LogoffCommand : FogMxCommand
    {
        protected LogoffCommand()
        {
            ButtonType = FogButtonTypes.Simple;
            BitmapName = @"Fog.Extension.Logon.res.LogoffCommand.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"Logon_LogoffCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.LOGOFF_COMMAND);
        }
        /// <summary>
        /// This empty override means no demo-mode check runs for logoff; it replaces whatever the
        /// base class would do.
        /// </summary>
        protected override void ValidateDemoMode(FOG.Interfaces.DemoModeUsage demoMode)
        { }
        protected override void OnClicked()
        {
            try
            {
                Extension.ProjectRepository.Logoff();
            }
            catch (UnauthorizedAccessException uaex)
            {
                Context.ShowWarningMessage(uaex.Message);
            }
        }
        protected override bool IsEnabled()
        {
            // base.IsEnabled() is not consulted here, so the only condition is that a user is
            // logged on.
            return Extension.ConfigurationManager.CurrentUser != null;
        }
    }
}
