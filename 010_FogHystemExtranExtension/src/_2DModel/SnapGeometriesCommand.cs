/*
 * Works like the simplify command, but for snapping. On click, a SnapTool is built over the
 * current project structure and Snap runs. Validation errors are shown by their message, and other
 * exceptions go to the unknown-error handler.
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
    [ComVisible(true)]
    [Guid("BC992588-C12E-446E-91D1-B43780B39177")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.SnapGeometriesCommand")]
    public class SnapGeometriesCommand : FogMxCommand
    {
        public SnapGeometriesCommand()
        {
            ResetCaptionMessageTooltip();
        }

        /// <summary>
        /// Sealed because the constructor calls it. Without that, a subclass override would run
        /// before that subclass's constructor body.
        /// </summary>
        public override sealed void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.SNAP);
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_SnapGeometriesCommand";
        }

        protected override bool IsDialogOpeningCommand => true;

        protected override void OnClicked()
        {
            try
            {
                var snap = new SnapTool(CurrentProjectStructure);
                snap.Snap();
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
            // Same gate as simplifying: the base checks pass, the project is HystemExtran7, and
            // the current project is being edited.
            return base.IsEnabled() && CurrentProjectType == ProjectTypes.HystemExtran7 && Extension.Editor.IsEditingCurrentProject;
        }
    }

}
