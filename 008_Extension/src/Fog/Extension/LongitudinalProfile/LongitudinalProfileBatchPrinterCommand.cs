/*
 * Toolbar command that starts batch printing or export of longitudinal profiles through the
 * profile manager, enabled only when the project has longitudinal sections. Failures show a fixed
 * error followed by the exception message.
 */
using System;

using FOG.Interfaces;

using FOG.Extension.Properties;

namespace Fog.Extension.LongitudinalProfile
{
    public abstract class LongitudinalProfileBatchPrinterCommand : Fog.Extension.Impl.FogMxCommand
    {
        public LongitudinalProfileBatchPrinterCommand()
        {
            ButtonType = FogButtonTypes.Simple;

            BitmapName = "Fog.Extension.LongitudinalProfile.res.LongitudinalProfileBatchPrinterCommand.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "LongitudinalProfile_LongitudinalProfileBatchPrinter";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                        Resources.LONGITUDINAL_PROFILE_BATCH_PRINTING_CAPTION);
        }

        protected override void OnClicked()
        {
            try
            {
                // Batch printing or export runs inside the profile manager.
                Extension.ProfileManager.BatchPrintExportProfiles();
            }
            catch (Exception ex)
            {
                // The fixed message is followed on a new line by the exception message.
                Context.ShowErrorMessage(FOG.Common.Properties.Resources.ERROR_CANT_BATCH_PRINT_LONGITUDINAL_PROFILES + Environment.NewLine + ex.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // Disabled when the project has no longitudinal sections element.
            return base.IsEnabled() && CurrentProject.Structure[StructureConstants.LongitudinalSections.ELEMENT_NAME] != null;
        }
    }
}
