/*
 * Adds a COM-visible command that modifies a Galmevik rain raster through a
 * GalmevikRainRasterModifier on the current project structure. It has no bitmap and no IsEnabled
 * override, so its enabled state is whatever the base command reports.
 */
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents;

namespace Fog.HystemExtran.Extension._2DTools
{
    [Guid("EF84B921-A6B5-4F83-9528-239179CE7653")]
    [ProgId("Fog.HystemExtran.Extension._2DTools.ModifyGalmevikOakRasterCommand")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class ModifyGalmevikOakRasterCommand : FogMxCommand
    {
        public ModifyGalmevikOakRasterCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_ModifyGalmevikOakRasterCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.MODIFY_GALMEVIK_OAK_RASTER_COMMAND);
        }

        /// <summary>
        /// Validation failures show only their message as a warning. Any other exception, an
        /// OperationAbortedException included, goes whole to the unknown-error display.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                new GalmevikRainRasterModifier(CurrentProjectStructure).ModifyRainRaster();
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
    }
}
