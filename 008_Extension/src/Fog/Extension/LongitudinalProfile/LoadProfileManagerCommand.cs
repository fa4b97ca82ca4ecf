/*
 * Toolbar command that opens the longitudinal profile manager, enabled only when the current
 * project defines a longitudinal sections element.
 */
using System;

using FOG.Interfaces;

using FOG.Extension.Properties;

namespace Fog.Extension.LongitudinalProfile
{
    public abstract class LoadProfileManagerCommand : Fog.Extension.Impl.FogMxCommand
    {
        public LoadProfileManagerCommand()
        {
            ButtonType = FogButtonTypes.Simple;

            BitmapName = "Fog.Extension.LongitudinalProfile.res.LoadProfileManager.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "LongitudinalProfile_LoadProfileManagerCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                        Resources.LOAD_PROFILE_MANAGER_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                Extension.ProfileManager.LoadProfileManager();
            }
            catch (Exception)
            {
                // Any failure shows one fixed load error; the exception message is not shown.
                Context.ShowErrorMessage(FOG.Common.Properties.Resources.ERROR_LOAD_LPM);
            }
        }

        protected override bool IsEnabled()
        {
            // A structure lookup returning null means the project has no longitudinal sections, so
            // the command is disabled.
            return base.IsEnabled() && CurrentProject.Structure[StructureConstants.LongitudinalSections.ELEMENT_NAME] != null;
        }
    }
}
