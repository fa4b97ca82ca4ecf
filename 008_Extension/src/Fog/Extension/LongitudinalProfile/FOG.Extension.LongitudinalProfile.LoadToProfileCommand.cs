/*
 * Loads the features selected on the map into the longitudinal profile through the extension's
 * profile manager, with a wait cursor shown while the load runs. The button is enabled only when
 * the base check passes, the project has a manholes element and that element reports a selection.
 * Failures are shown as a fixed error message.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.LongitudinalProfile
{
    [ComVisible(true)]
    [Guid("2A033B1D-B002-4fab-A16E-6FA2DDF0D227")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.LongitudinalProfile.LoadToProfileCommand")]
    public sealed class LoadToProfileCommand : FogMxCommand
    {
        public LoadToProfileCommand() : base()
        {
            this.ButtonType = FogButtonTypes.Simple;
            BitmapName = "FOG.Extension.LongitudinalProfile.res.LoadToProfile.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "LongitudinalProfile_LoadToProfileCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.LOAD_TO_PROFILE_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Extension.ProfileManager.LoadMapSelectionToProfile();
                }
                finally
                {
                    // Runs in finally, so the cursor is reset before the outer catch shows its
                    // message, whether the load succeeded or threw.
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception)
            {
                Context.ShowErrorMessage(Resources.ERROR_CANT_LOAD_TO_LP);
            }
        }

        protected override bool IsEnabled()
        {
            if (base.IsEnabled())
            {
                IFogElement manholesElement = this.CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];
                if (manholesElement != null)
                {
                    // Enablement follows the manholes element's selection flag; a missing element
                    // or a failed base check falls through to false below.
                    return manholesElement.IsExistSelection;
                }
            }
            return false;
        }
    }
}
