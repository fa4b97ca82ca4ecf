/*
 * Command that asks the project repository to create a new project. It is enabled whenever a
 * current user is configured, without going through the base enable check.
 */
using System;
using FOG.Project.ProjectManagement;
using FOG.Common;
using FOG.Interfaces;

namespace Fog.Extension.ProjectManagement
{
    public abstract class NewProjectCommand : Impl.FogMxCommand
    {
        public NewProjectCommand()
        {
            BitmapName = "Fog.Extension.ProjectManagement.res.NewProjectCommand.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "ProjectManagement_NewProjectCommand";
        }
        public override void ResetCaptionMessageTooltip()
            => SetCaptionMessageTooltip(ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.NEW_PROJECT_COMMAND);
        /// <summary>
        /// Creating a project is allowed in demo mode when usage is Forbidden; other values are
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
                // A user cancelling the creation is swallowed without any message.
                // Project-management warning exceptions show their text, and anything else is
                // reported as an unknown error.
                Extension.ProjectRepository.CreateNewProject();
            }
            catch (UserCanceledException)
            {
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
        /// Only the presence of a current user decides availability, because base.IsEnabled is not
        /// consulted.
        /// </summary>
        protected override bool IsEnabled()
            => Extension.ConfigurationManager.CurrentUser != null;
    }
}
