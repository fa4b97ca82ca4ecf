/*
 * Command that copies the current project and, if a copy was made, asks whether to open it. A copy
 * failure is shown as information and anything else as an unknown error.
 */
using System;
using System.Windows.Forms;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project;

namespace Fog.Extension.ProjectManagement
{
    public abstract class CopyProjectCommand : Impl.FogMxCommand
    {
        public CopyProjectCommand()
        {
            BitmapName = "Fog.Extension.ProjectManagement.res.CopyProjectCommand.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "ProjectManagement_CopyProjectCommand";
        }
        public override void ResetCaptionMessageTooltip()
            => SetCaptionMessageTooltip(ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.COPY_PROJECT_COMMAND);
        protected override void OnClicked()
        {
            try
            {
                IFogProject currentProject = Extension.ProjectRepository.CurrentProject;
                string guidNewProject;
                
                // The repository hands back the new project's GUID through the out parameter. A
                // null or empty value is treated as no copy, so the user is not asked anything.
                Extension.ProjectRepository.CopyProject(currentProject, out guidNewProject);
                if (!string.IsNullOrEmpty(guidNewProject) && Context.ShowYesNoQuestion(Resources.DO_YOU_WANT_TO_OPEN_PROJECT) == DialogResult.Yes)
                {
                    // The new project is looked up by that GUID before it is opened.
                    IFogProject newProject = Extension.ProjectRepository.GetProject(guidNewProject);
                    Extension.ProjectRepository.OpenProject(newProject);
                }
            }
            catch (CopyProjectException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }
    }
}
