/*
 * On click, builds a SimplifyTool over the current project structure and runs Simplify. A
 * validation failure's message is shown as an error, and any other exception goes to the generic
 * unknown-error handler.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.TopologyTools;
using FOG.Project.HystemExtran7.Properties;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension._2DModel
{
    /// <summary>
    /// The Guid and ProgId give COM a fixed identity for registering and locating this class.
    /// </summary>
    [ComVisible(true)]
    [Guid("523B9942-3642-4149-8D94-1EEB3D6B6321")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.SimplifyGeometriesCommand")]
    public class SimplifyGeometriesCommand : FogMxCommand
    {
        public SimplifyGeometriesCommand()
        {
            ResetCaptionMessageTooltip();
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.SIMPLIFY_POLGONS);
            // Set here and not only in the constructor, so each reset also restores the command
            // name.
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_SimplifyGeometriesCommand";
        }

        protected override bool IsDialogOpeningCommand => true;

        protected override void OnClicked()
        {
            try
            {
                var tool = new SimplifyTool(CurrentProjectStructure);
                tool.Simplify();
            }
            catch (FogValidationException ex)
            {
                Context.ShowErrorMessage(ex.Message);
            }
            catch (Exception e)
            {
                Context.ShowUnknownErrorMessage(e);
            }
        }

        protected override bool IsEnabled()
        {
            // Needs the base checks, a HystemExtran7 project and an open edit session on the
            // current project, all three at once.
            return base.IsEnabled() && CurrentProjectType == ProjectTypes.HystemExtran7 && Extension.Editor.IsEditingCurrentProject;
        }
    }

}
