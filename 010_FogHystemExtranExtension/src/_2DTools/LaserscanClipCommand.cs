/*
 * Adds a COM-visible command that clips elevation data to the model boundary with a
 * LaserscanClipManager for the current project structure. It is the first item added to ToolsMenu.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.LaserscanTools;
using FOG.Project.HystemExtran7.Properties;

namespace Fog.HystemExtran.Extension._2DTools
{
    [Guid("32373655-3015-4ad2-a9a4-3637c860f896")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.LaserscanClipCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class LaserscanClipCommand : FogMxCommand
    {
        public LaserscanClipCommand()
        {
            BitmapName = "Fog.HystemExtran.Extension._2DTools.res.ClipElevationData.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_LaserscanClipCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CLIP_LASERSCAN_COMMAND);
        }

        /// <summary>
        /// Only the general catch is present, so validation failures and all other failures alike
        /// appear through the unknown-error display with the full exception.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                new LaserscanClipManager(this.CurrentProjectStructure).ClipElevationDataToModelBoundary();
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }
    }
}
