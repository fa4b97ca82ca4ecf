/*
 * Toolbar command that loads the current map selection into the longitudinal profile manager. It
 * requires the project to define both manholes and longitudinal sections and at least one manhole
 * to be selected. Failures show a fixed load error followed by the exception text.
 */
using System;

using FOG.Interfaces;

using FOG.Extension.Properties;

namespace Fog.Extension.LongitudinalProfile
{
    public abstract class LoadToProfileManagerCommand : Fog.Extension.Impl.FogMxCommand
    {
        protected LoadToProfileManagerCommand()
        {
            ButtonType = FogButtonTypes.Simple;

            BitmapName = "Fog.Extension.LongitudinalProfile.res.LoadToProfileManager.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "LongitudinalProfile_LoadToProfileManagerCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                        Resources.LOAD_TO_PROFILE_MANAGER_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                Extension.ProfileManager.LoadMapSelectionToProfile();
            }
            catch (Exception exc)
            {
                // The fixed error text comes first and the exception message follows on a new
                // line.
                Context.ShowErrorMessage(FOG.Common.Properties.Resources.ERROR_LOAD_LPM +
                                            Environment.NewLine +
                                            exc.Message);
            }
        }

        protected override bool IsEnabled()
        {
            if (base.IsEnabled())
            {
                // Both structure elements must exist; if either is missing the command is disabled
                // whatever the selection.
                IFogElement nodes = CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];
                IFogElement profiles = CurrentProject.Structure[StructureConstants.LongitudinalSections.ELEMENT_NAME];

                if (nodes != null && profiles != null)
                {
                    // With both present, the command is enabled only when some manhole is
                    // selected.
                    return nodes.IsExistSelection;
                }
            }

            return false;
        }
    }
}
