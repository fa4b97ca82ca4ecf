/*
 * Closes the current project through the project repository. Any failure is reported as an error
 * that combines a resource message with the full exception text. The demo-mode validation is
 * overridden so that Forbidden mode skips the base check, which leaves closing available there.
 * The enabled state is inherited unchanged from the base command.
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
using FOG.Common;
using ESRI.ArcGIS.Framework;
using FOG.Extension.Base;
using Fog.Extension.Impl;

namespace FOG.Extension.ProjectManagement
{
	[Guid("7CC46C8A-83EC-4642-84C1-F124F9DF7DEA"),	ClassInterface(ClassInterfaceType.None),
                                                    ComVisible(true),
                                                    ProgId("FOG.Extension.ProjectManagement.CloseProjectCommand")]
	public sealed class CloseProjectCommand : FogMxCommand
	{
        public CloseProjectCommand()
        {
            base.BitmapName = "FOG.Extension.ProjectManagement.res.CloseProjectCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "ProjectManagement_CloseProjectCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.CLOSE_PROJECT_COMMAND);
        }

        /// <summary>
        /// In Forbidden demo mode the base check is skipped, so closing a project stays
        /// available; other modes keep the base validation.
        /// </summary>
        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            // Example: with demoMode equal to Forbidden the base validation is skipped entirely;
            // any other value is passed to the base unchanged.
            if (demoMode != DemoModeUsage.Forbidden)
                base.ValidateDemoMode(demoMode);
        }
	    
	    protected override void OnClicked()
	    {
	   		try{
				// No check for an open project is made before the call; any exception the
				// repository throws lands in the single catch below, so no exception escapes the
				// click handler.
				Extension.ProjectRepository.CloseProject();
	    	}
	    	catch(Exception ex){
	    		// Environment.NewLine separates the localized message from the exception's type,
	    		// message and stack trace produced by ToString.
	    		Context.ShowErrorMessage(Common.Properties.Resources.ERROR_CANT_CLOSE_PROJECT + Environment.NewLine + ex.ToString());
	    	}
	    }
	}
}
