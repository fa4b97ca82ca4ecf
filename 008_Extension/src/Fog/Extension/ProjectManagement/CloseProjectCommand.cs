/*
 * Command that closes the current project through the project repository. Any failure is reported
 * with a dedicated cannot-close message.
 */
using System;
using FOG.Interfaces;
using Fog.Extension.Impl;
using FOG.Common.Properties;
using FOG.Project;

namespace Fog.Extension.ProjectManagement
{
    public abstract class CloseProjectCommand : FogMxCommand
    {
        public CloseProjectCommand()
        {
            BitmapName = "Fog.Extension.ProjectManagement.res.CloseProjectCommand.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "ProjectManagement_CloseProjectCommand";
        }
        public override void ResetCaptionMessageTooltip()
            => SetCaptionMessageTooltip(ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.CLOSE_PROJECT_COMMAND);
        /// <summary>
        /// Closing a project remains allowed when the demo mode usage is Forbidden; every other
        /// value is checked by the base class.
        /// </summary>
        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            if (demoMode == DemoModeUsage.Forbidden)
            {
                return;
            }
            // Values other than Forbidden still go through the base class check, which decides
            // whether the command may run.
            base.ValidateDemoMode(demoMode);
        }
        protected override void OnClicked()
        {
			try
			{
				// Every exception is caught, so a failed close does not escape the click handler.
				// It shows the cannot-close text with the exception passed along.
				Extension.ProjectRepository.CloseProject();
			}
			catch (Exception ex)
			{
				Context.ShowUnknownErrorMessage(
                    FOG.Common.Properties.Resources.ERROR_CANT_CLOSE_PROJECT, ex);
			}
        }
    }
}
