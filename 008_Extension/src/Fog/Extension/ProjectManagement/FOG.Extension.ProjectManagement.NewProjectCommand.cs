/*
 * Creates a new project through the project repository. In Forbidden demo mode it skips the base
 * validation so that creation stays available. It is enabled only while the configuration manager
 * has a current user, and the base enabled check is not consulted. Failures are sorted by type: a
 * user cancellation is ignored, warning exceptions are shown with their message, and anything else
 * becomes an error with the full exception text.
 */
using System;

using System.Runtime.InteropServices;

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
	[Guid("F55005B8-D8D2-490a-8333-858289BEEC44"),	ClassInterface(ClassInterfaceType.None),
                                                    ComVisible(true),
                                                    ProgId("FOG.Extension.ProjectManagement.NewProjectCommand")]
	public sealed class NewProjectCommand : FogMxCommand
	{

        public NewProjectCommand()
        {
            base.BitmapName = "FOG.Extension.ProjectManagement.res.NewProjectCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "ProjectManagement_NewProjectCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.NEW_PROJECT_COMMAND);
        }

        /// <summary>
        /// Creating a project stays available in Forbidden demo mode; other modes use the base
        /// validation.
        /// </summary>
        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            // Only Forbidden bypasses the base validation; every other demo mode goes through it
            // unchanged.
            if (demoMode != DemoModeUsage.Forbidden)
                base.ValidateDemoMode(demoMode);
        }
	    
	    protected override void OnClicked()
	    {
	    	try{
				// The specific catch clauses must come before the general Exception clause;
				// otherwise the compiler rejects them as unreachable.
				Extension.ProjectRepository.CreateNewProject();
	    	}
            catch (UserCanceledException)
            {
                //nothing to do
            }
            catch (FogProjectManagementWarningException fogW)
            {
                Context.ShowWarningMessage(fogW.Message);
            }
	    	catch(Exception ex){
                // ToString shows the exception type and stack trace, not just the message.
                Context.ShowErrorMessage(ex.ToString());
	    	}
	    }
	    
	    protected override bool IsEnabled()
	    {
	    	// A null CurrentUser disables the command whether or not a project is open.
	    	return Extension.ConfigurationManager.CurrentUser != null;
	    }
	}
}
