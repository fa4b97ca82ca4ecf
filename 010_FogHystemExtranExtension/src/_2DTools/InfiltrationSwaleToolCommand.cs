/*
 * Adds a COM-visible command that creates swales with an InfiltrationSwaleTool on the current
 * project structure. ToolsMenu adds it only when the HE7intern environment variable is 1. It is
 * enabled only while the current HystemExtran7 project is being edited.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.InfiltrationSwaleTool;
using FOG.Project.HystemExtran7.Properties;

namespace Fog.HystemExtran.Extension._2DTools
{
    [Guid("A3A72766-9589-4AD9-A073-CFE3D89E0FFF")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.InfiltrationSwaleToolCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class InfiltrationSwaleToolCommand : FogMxCommand
    {
        public InfiltrationSwaleToolCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_InfiltrationSwaleToolCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.INFILTRATION_SWALE_TOOL_COMMAND);
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        protected override void OnClicked()
        {
            try
            {
                new InfiltrationSwaleTool(CurrentProjectStructure).CreateSwales();
            }
            catch (FogValidationException exception)
            {
                Context.ShowWarningMessage(exception.Message);
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }

        /// <summary>
        /// The checks short-circuit from left to right: if the base reports the command disabled,
        /// the project type and edit state are not read. For example, a HystemExtran7 project
        /// outside an edit session leaves the command disabled.
        /// </summary>
        protected override bool IsEnabled()
        {
            return base.IsEnabled() && CurrentProjectType == ProjectTypes.HystemExtran7 &&
                   Extension.Editor.IsEditingCurrentProject;
        }
    }
}
