/*
 * Command that shows the general options dialog modally.
 */
using FOG.Interfaces;

namespace Fog.Extension.ProjectManagement
{
    public abstract class SettingsCommand : Impl.FogMxCommand
    {
		public SettingsCommand()
        {
            BitmapName = "Fog.Extension.ProjectManagement.res.SettingsCommand.bmp";

            ResetCaptionMessageTooltip();

			CommandName = "ProjectManagement_SettingsCommand";
        }
        public override void ResetCaptionMessageTooltip()
            => SetCaptionMessageTooltip(ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.SETTINGS_COMMAND_CAPTION);
        protected override void OnClicked()
            => Extension.Options.ShowGeneralDialogAsModal();
        /// <summary>
        /// The checks run left to right, so the extension is tested for null before its
        /// configuration manager and options are read. Both a current user and an options object
        /// are required.
        /// </summary>
        protected override bool IsEnabled()
            => Extension != null &&
               Extension.ConfigurationManager.CurrentUser != null &&
               Extension.Options != null;
    }
}
