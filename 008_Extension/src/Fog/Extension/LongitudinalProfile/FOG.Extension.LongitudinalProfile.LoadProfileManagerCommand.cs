/*
 * Adds a simple toolbar button that asks the extension's profile manager to load the profile
 * manager. Any failure shows a fixed error box. The button is enabled only when the base check
 * passes and the project structure contains the longitudinal sections element.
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
    [Guid("0CFC5A19-5FDD-480c-9939-063F9DCEB949")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.LongitudinalProfile.LoadProfileManagerCommand")]
    public sealed class LoadProfileManagerCommand : FogMxCommand
    {
        public LoadProfileManagerCommand() : base()
        {
            this.ButtonType = FogButtonTypes.Simple;
            BitmapName = "FOG.Extension.LongitudinalProfile.res.LoadProfileManager.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "LongitudinalProfile_LoadProfileManagerCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.LOAD_PROFILE_MANAGER_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                Extension.ProfileManager.LoadProfileManager();
            }
            catch (Exception)
            {
                // The exception is discarded, so the user sees only the fixed message and caption,
                // with no detail from the failure.
                Context.ShowMessage(Common.Properties.Resources.ERROR_LOAD_LPM, Common.Properties.Resources.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override bool IsEnabled()
        {
            // The base check runs first and short-circuits, so the structure lookup happens only
            // when it passes.
            return base.IsEnabled() && CurrentProject.Structure[StructureConstants.LongitudinalSections.ELEMENT_NAME] != null;
        }
    }
}
