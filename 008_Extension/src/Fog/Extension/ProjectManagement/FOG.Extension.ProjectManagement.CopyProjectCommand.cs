/*
 * Copies the current project and, if the user wants, opens the copy. The repository copy returns
 * the new project's name through an out parameter. A null or empty name counts as no copy and ends
 * the click without a prompt. Otherwise a Yes/No question asks whether to open the copy; on Yes
 * the project is looked up by that name and opened. CopyProjectException is shown as an info
 * message, while every other exception is shown as an error with the full exception text.
 */
using System;

using System.Runtime.InteropServices;
using System.Windows.Forms;

using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Controls;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.ProjectManagement;
using FOG.Common;
using ESRI.ArcGIS.Framework;
using FOG.Extension.Base;
using Fog.Extension.Impl;

namespace FOG.Extension.ProjectManagement
{
	[Guid("B936D478-BDE0-4e3e-99BD-C40B19444061"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true),
    ProgId("FOG.Extension.ProjectManagement.CopyProjectCommand")]
	public sealed class CopyProjectCommand : FogMxCommand
	{
        public CopyProjectCommand()
        {
            base.BitmapName = "FOG.Extension.ProjectManagement.res.CopyProjectCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "ProjectManagement_CopyProjectCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.COPY_PROJECT_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                // The source project is read from the repository directly rather than through the
                // CurrentProject shortcut used by the other commands.
                IFogProject originalProject = Extension.ProjectRepository.CurrentProject;
                string newProjectName;
                Extension.ProjectRepository.CopyProject(originalProject,out newProjectName);
                // A null or empty name skips the question entirely, so only a copy that reports
                // its name can be opened.
                if(!String.IsNullOrEmpty(newProjectName))
                {
                    DialogResult result = CommonUtils.ShowMessage(Context.ApplicationWnd, Common.Properties.Resources.DO_YOU_WANT_TO_OPEN_PROJECT, Common.Properties.Resources.QUESTION_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if(result == DialogResult.Yes)
                    {
                        // The copy is reopened by looking up its name, so the name returned by
                        // CopyProject must be one that GetProject can resolve.
                        IFogProject newProject = Extension.ProjectRepository.GetProject(newProjectName);
                        Extension.ProjectRepository.OpenProject(newProject);
                    }
                }
            }
            catch(CopyProjectException ex)
            {
                // A copy failure reported through CopyProjectException is shown as plain
                // information, without exception details.
                Context.ShowInfoMessage(ex.Message);
            }
            catch(Exception ex)
            {
                Context.ShowErrorMessage(ex.ToString());
            }
        }
	}
}
