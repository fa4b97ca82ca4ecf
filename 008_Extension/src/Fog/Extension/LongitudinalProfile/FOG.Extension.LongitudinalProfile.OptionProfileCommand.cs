/*
 * Opens the longitudinal profile options through the extension's profile manager from a simple
 * toolbar button. There is no IsEnabled override, so the base command alone decides enablement.
 * Any exception from the options call is replaced by a fixed error box.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Common.Properties;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Extension.LongitudinalProfile 
{
    [ComVisible(true)]
    [Guid("B5D5F451-7509-4c94-9281-EB02A20312F5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.LongitudinalProfile.OptionProfileCommand")]
    public sealed class OptionProfileCommand : FogMxCommand
    {
        public OptionProfileCommand()
            : base()
        {
            this.ButtonType = FogButtonTypes.Simple;
            BitmapName = "FOG.Extension.LongitudinalProfile.res.OptionProfile.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "LongitudinalProfile_OptionProfileCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.OPTION_PROFILE_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                Extension.ProfileManager.ShowProfileOptions();
            }
            catch (Exception)
            {
                // The caught exception is not shown; only the fixed options error text and the
                // common error caption reach the user.
                Context.ShowMessage(Common.Properties.Resources.ERROR_OPTION_PROFILE, Common.Properties.Resources.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
