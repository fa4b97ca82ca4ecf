/*
 * Command that lets the project repository open a project. It has the same demo mode exemption and
 * user-based enabling as the new-project command.
 */
using System;
using FOG.Project.ProjectManagement;
using FOG.Interfaces;

namespace Fog.Extension.ProjectManagement
{
    public abstract class OpenProjectCommand : Impl.FogMxCommand
    {
        public OpenProjectCommand()
        {
            BitmapName = "Fog.Extension.ProjectManagement.res.OpenProjectCommand.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "ProjectManagement_OpenProjectCommand";
        }
        public override void ResetCaptionMessageTooltip()
            => SetCaptionMessageTooltip(ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.OPEN_PROJECT_COMMAND);
        /// <summary>
        /// Opening a project is allowed in demo mode when usage is Forbidden; other values are
        /// validated by the base class.
        /// </summary>
        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            if (demoMode == DemoModeUsage.Forbidden)
            {
                return;
            }
            base.ValidateDemoMode(demoMode);
        }
        protected override void OnClicked()
        {
            try
            {
                // No project is passed here, unlike the cut and copy commands, which open a
                // specific project they already hold.
                Extension.ProjectRepository.OpenProject();
            }
            catch (FogProjectManagementWarningException fpmwx)
            {
                Context.ShowWarningMessage(fpmwx.Message);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        /// <summary>
        /// Only a configured current user is required, and the base class enable check is not
        /// consulted.
        /// </summary>
        protected override bool IsEnabled()
            => Extension.ConfigurationManager.CurrentUser != null;
    }
}
