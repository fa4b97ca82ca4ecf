/*
 * Simple button that opens the longitudinal profile options through the profile manager. It
 * overrides no enabled check, so its availability comes entirely from the base command. Any
 * exception while showing the options is reported with one fixed error message instead of its own
 * text.
 */
using ESRI.ArcGIS.ArcMapUI;
using System;
using FOG.Extension.Properties;
using FOG.Project;
using FOG.GraphControls;
using Fog.Extension.Impl;
using FOG.Project.GUI;
using FOG.Common;

namespace Fog.Extension.LongitudinalProfile
{
    public abstract class OptionProfileCommand : FogMxCommand
    {
        protected OptionProfileCommand()
        {
            ButtonType = FOG.Interfaces.FogButtonTypes.Simple;
            BitmapName = @"Fog.Extension.LongitudinalProfile.res.OptionProfile.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"LongitudinalProfile_OptionProfileCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.OPTION_PROFILE_COMMAND);
        }
        protected override void OnClicked()
        {
            try
            {
                Extension.ProfileManager.ShowProfileOptions();
            }
            catch (Exception)
            {
                // The caught exception is discarded; only the fixed resource message reaches the
                // user.
                Context.ShowErrorMessage(FOG.Common.Properties.Resources.ERROR_OPTION_PROFILE);
            }
        }
    }
}
