/*
 * Downloads a project through the project repository and keeps the previously open project
 * available. The current project is captured before the download. If no project is current
 * afterwards, or if the download throws, that earlier project is opened again. Warning exceptions
 * are shown as warnings with their message; all others are shown as errors with the full exception
 * text. The command is enabled only in the repository's multi-user mode.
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
using FOG.Common;
using ESRI.ArcGIS.Framework;
using FOG.Extension.Base;
using Fog.Extension.Impl;

namespace FOG.Extension.ProjectManagement
{
    [Guid("8C8D19C3-A3CE-4f88-8A0D-85ECFC1D1CE8"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true),
    ProgId("FOG.Extension.ProjectManagement.DownloadProjectCommand")]
	public sealed class DownloadProjectCommand : FogMxCommand
	{
        public DownloadProjectCommand()
        {
            base.BitmapName = "FOG.Extension.ProjectManagement.res.DownloadProjectCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "ProjectManagement_DownloadProjectCommand";
        }
		
		public override void ResetCaptionMessageTooltip()
		{
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.DOWNLOAD_PROJECT_COMMAND);
		}
		
	    protected override void OnClicked()
	    {
	    	// Captured before the download because the download may leave no project current; null
	    	// means nothing was open, so nothing is restored later.
	    	IFogProject oldProject = CurrentProject;
	        try
	        {
                Extension.ProjectRepository.DownloadProject();
                // Example: with project A open, a download that ends with no current project
                // reopens A; if some project is current afterwards, A is not reopened.
                if(CurrentProject == null && oldProject != null)
                {
                    Extension.ProjectRepository.OpenProject(oldProject);
                }
            
	        }
            catch(FogProjectManagementWarningException fogW)
            {
            	Context.ShowWarningMessage(fogW.Message);
                // On a warning the earlier project is reopened without checking whether a project
                // is already current.
                if(oldProject != null)
                    Extension.ProjectRepository.OpenProject(oldProject);
            }
	        catch(Exception ex)
	        {
	            // ToString includes the exception type and stack trace, not only the message.
	            Context.ShowErrorMessage(ex.ToString());
                if(oldProject != null)
                    Extension.ProjectRepository.OpenProject(oldProject);
	        }
	    }
	    
	    protected override bool IsEnabled()
	    {
            // The base check is not consulted, so enabling depends only on multi-user mode,
            // whether or not a project is open.
            return Extension.ProjectRepository.MultiUserMode;

	    }
	}
}
