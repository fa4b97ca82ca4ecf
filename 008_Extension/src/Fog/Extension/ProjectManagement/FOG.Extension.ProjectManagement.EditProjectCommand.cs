/*
 * Edits the current project through the project repository. Any FOGException from the edit is
 * shown as a warning. Exceptions of other types are not caught and propagate out of the click
 * handler. Enabling and demo-mode checks are inherited unchanged from the base command.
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
	[Guid("F84446B9-D0DA-4392-8D7A-78BE5963156A"),
    ClassInterface(ClassInterfaceType.None),
    ComVisible(true),
    ProgId("FOG.Extension.ProjectManagement.EditProjectCommand")]
	public sealed class EditProjectCommand : FogMxCommand
	{

        public EditProjectCommand()
        {
            base.BitmapName = "FOG.Extension.ProjectManagement.res.EditProjectCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "ProjectManagement_EditProjectCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            // The caption, message and tooltip share one localized resource string, registered for
            // ProjectTypes.Unknown.
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.EDIT_PROJECT_COMMAND);
        }

        protected override void OnClicked()
        {
            // EditProject reports failure by throwing FOGException, which shows the metadata
            // warning.
            try { Extension.ProjectRepository.EditProject(); }
            catch (FOGException) { Context.ShowWarningMessage(Common.Properties.Resources.ERROR_CANT_UPDATE_METADATA); }
        }
	}
}
