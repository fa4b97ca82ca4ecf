/*
 * Opens a project through the project repository. Like the new- and close-project commands, it
 * skips the base demo-mode validation in Forbidden mode. It is enabled only while the
 * configuration manager has a current user. Warning exceptions from the repository are shown with
 * their message, and any other exception is shown as an error with the full exception text.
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
	[Guid("F18D028C-62BA-4a70-8CE0-64DE5A1B2212"),	ClassInterface(ClassInterfaceType.None),
                                                    ComVisible(true),
                                                    ProgId("FOG.Extension.ProjectManagement.OpenProjectCommand")]
	public sealed class OpenProjectCommand : FogMxCommand
	{

        public OpenProjectCommand()
        {
            base.BitmapName = "FOG.Extension.ProjectManagement.res.OpenProjectCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "ProjectManagement_OpenProjectCommand";
        }
        
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.OPEN_PROJECT_COMMAND);
        }

        /// <summary>
        /// Opening projects stays available in Forbidden demo mode; other modes use the base
        /// validation.
        /// </summary>
        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            // Example: in Forbidden mode the base check is skipped, so opening stays possible; in
            // other modes the base validation decides.
            if (demoMode != DemoModeUsage.Forbidden)
                base.ValidateDemoMode(demoMode);
        }

        protected override void OnClicked()
        {
            try{
				// The parameterless overload is used here, unlike the download and copy commands,
				// which pass a project instance to reopen.
				Extension.ProjectRepository.OpenProject();
	    	}
	    	catch(FogProjectManagementWarningException fogW){
	    		Context.ShowWarningMessage(fogW.Message);
	    	}
	    	catch(Exception ex){
	    		Context.ShowErrorMessage(ex.ToString());
	    	}
        }

	    protected override bool IsEnabled()
	    {
	    	// Same condition as the new-project command: a current user must exist, and the base
	    	// IsEnabled is not consulted, so no open project is needed.
	    	return Extension.ConfigurationManager.CurrentUser != null;
        }
    }
}
