/*
 * Simple button that starts a logon through the project repository. It is enabled only while no
 * user is logged on, the reverse of the logoff command.
 */
using FOG.Extension.Properties;
using FOG.Project;
using Fog.Extension.Impl;
using FOG.Interfaces;

namespace Fog.Extension.Logon
{
    public abstract class LogonCommand : FogMxCommand
    {
        protected LogonCommand()
        {
            ButtonType = FogButtonTypes.Simple;
            BitmapName = @"Fog.Extension.Logon.res.LogonCommand.bmp";

            ResetCaptionMessageTooltip();
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.LOGON_COMMAND);
        }
        protected override bool IsEnabled()
        {
            // Each enabled-state query also asks the button manager, when one exists, to
            // synchronize button enable states, so the other commands follow the logon state.
            if (Extension.ButtonManager != null)
            {
                Extension.ButtonManager.SynchronizeButtonsEnableState();
            }

            return Extension.ConfigurationManager.CurrentUser == null;
        }

        protected override void OnClicked()
        {
            Extension.ProjectRepository.Logon();
        }
    }
}
