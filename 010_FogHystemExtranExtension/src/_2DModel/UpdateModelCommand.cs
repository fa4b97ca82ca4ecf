/*
 * On click, hands the current project's structure to a ModelUpdater and calls UpdateModel,
 * reporting any exception through the unknown-error handler. With no IsEnabled override,
 * enablement is left to the base class.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.ModelGeneration;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("55FFD1FB-584A-4B75-B5CC-5CA0E93E2715")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.UpdateModelCommand")]
    public class UpdateModelCommand : FogMxCommand
    {
        public UpdateModelCommand()
        {
            ResetCaptionMessageTooltip();
            // Assigned once in the constructor, not inside ResetCaptionMessageTooltip, so a later
            // reset changes only the caption text.
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_UpdateModelCommand";
        }

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.UPDATE_2D_MODEL_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                var tool = new ModelUpdater(CurrentProject.Structure);
                tool.UpdateModel();
            }
            catch (Exception e)
            {
                // With only this one catch, a FogValidationException also ends up in the
                // unknown-error report instead of a plain error message.
                Context.ShowUnknownErrorMessage(e);
            }
        }
    }

}
