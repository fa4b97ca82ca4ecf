/*
 * Uploads project data through the project repository. It is enabled only in multi-user mode and
 * only when no project is current. Warning exceptions are shown with their message, and all others
 * are shown as errors with the full exception text.
 */
using System;

using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Controls;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.ProjectManagement;
using FOG.Extension;
using FOG.Common;
using ESRI.ArcGIS.Framework;
using FOG.Extension.Base;
using Fog.Extension.Impl;

namespace FOG.Extension.ProjectManagement
{
    [Guid("86BC31F9-7A46-4e8b-829B-2CDD76C9226E"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true),
    ProgId("FOG.Extension.ProjectManagement.UploadProjectCommand")]
    public sealed class UploadProjectCommand : FogMxCommand
    {
        public UploadProjectCommand()
        {
            base.BitmapName = "FOG.Extension.ProjectManagement.res.UploadProjectCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "ProjectManagement_UploadProjectCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.UPLOAD_PROJECT_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                // Unlike the download command, nothing is captured or reopened around this call,
                // because the command is enabled only when no project is current.
                Extension.ProjectRepository.UploadProject();
            }
            catch (FogProjectManagementWarningException fogW)
            {
                // Warning exceptions carry a user-facing message, so only that message is shown.
                Context.ShowWarningMessage(fogW.Message);
            }
            catch (Exception ex)
            {
                Context.ShowErrorMessage(ex.ToString());
            }
        }

        protected override bool IsEnabled()
        {
            // Example: in multi-user mode with a project open this returns false, and after the
            // project is closed it returns true; the base IsEnabled is not part of the condition.
            return CurrentProject == null && Extension.ProjectRepository.MultiUserMode;
        }
    }
}
