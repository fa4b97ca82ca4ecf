/*
 * Command that hands project editing to the project repository. Validation failures are shown as
 * warnings and any other exception as an unknown error.
 */
using System;
using FOG.Common.Controls;
using FOG.Interfaces;

namespace Fog.Extension.ProjectManagement
{
    public abstract class EditProjectCommand : Impl.FogMxCommand
    {
        protected EditProjectCommand()
        {
            BitmapName = "Fog.Extension.ProjectManagement.res.EditProjectCommand.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "ProjectManagement_EditProjectCommand";
        }
        public override void ResetCaptionMessageTooltip()
            => SetCaptionMessageTooltip(ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.EDIT_PROJECT_COMMAND);
        protected override void OnClicked()
        {
            try
            {
                // There is no enable override, so availability comes from the base class. The
                // repository call takes no project argument.
                Extension.ProjectRepository.EditProject();
            }
            catch (FogValidationException ex)
            {
                Context.ShowWarningMessage(ex.Message);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }
    }
}
