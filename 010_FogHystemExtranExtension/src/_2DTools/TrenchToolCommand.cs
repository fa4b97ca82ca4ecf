/*
 * Adds a COM-visible command that creates trenches with a TrenchTool on the current project
 * structure, enabled only while the current HystemExtran7 project is being edited. It follows the
 * same pattern as the swale tool command, but ToolsMenu always adds it.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.TrenchTool;
using FOG.Project.HystemExtran7.Properties;

namespace Fog.HystemExtran.Extension._2DTools
{
    [Guid("64B0F76A-E890-4008-A4B1-A4FA57E0370C")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.TrenchToolCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class TrenchToolCommand : FogMxCommand
    {
        public TrenchToolCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_TrenchToolCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.TRENCH_TOOL_COMMAND);
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        protected override void OnClicked()
        {
            try
            {
                new TrenchTool(CurrentProjectStructure).CreateTreches();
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
        /// All three conditions must hold: the base check, a project type of HystemExtran7 and an
        /// active edit session on the current project. For example, with a project of type Unknown
        /// the command stays disabled.
        /// </summary>
        protected override bool IsEnabled()
        {
            return base.IsEnabled() && CurrentProjectType == ProjectTypes.HystemExtran7 &&
                   Extension.Editor.IsEditingCurrentProject;
        }
    }
}
