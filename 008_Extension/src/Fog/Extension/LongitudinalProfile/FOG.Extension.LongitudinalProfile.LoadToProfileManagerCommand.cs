/*
 * Adds a second button that calls the same map-selection load on the profile manager, without
 * changing the cursor. Its enablement is stricter than the plain load command's: both the manholes
 * and the longitudinal sections elements must exist, and the manholes element must report a
 * selection. On failure it shows the fixed load error text, with the exception's message on the
 * next line.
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
    [Guid("0D7F584E-61F2-406c-A150-A814184F3F12")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.LongitudinalProfile.LoadToProfileManagerCommand")]
    public sealed class LoadToProfileManagerCommand : FogMxCommand
    {
        public LoadToProfileManagerCommand() : base()
        {
            this.ButtonType = FogButtonTypes.Simple;
            BitmapName = "FOG.Extension.LongitudinalProfile.res.LoadToProfileManager.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "LongitudinalProfile_LoadToProfileManagerCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.LOAD_TO_PROFILE_MANAGER_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                Extension.ProfileManager.LoadMapSelectionToProfile();
            }
            catch (Exception exc)
            {
                // Appending exc.Message tells the user the cause: the fixed text, then a line
                // break, then whatever message the profile manager threw.
                Context.ShowErrorMessage(Resources.ERROR_LOAD_LPM + Environment.NewLine + exc.Message);
            }
        }

        protected override bool IsEnabled()
        {
            if (base.IsEnabled())
            {
                IFogElement manholesElement = this.CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];
                IFogElement longitudinalSectionsElement = this.CurrentProject.Structure[StructureConstants.LongitudinalSections.ELEMENT_NAME];
                // If either element is missing, the method returns false without reading the
                // selection.
                if (manholesElement != null && longitudinalSectionsElement != null)
                {
                    return manholesElement.IsExistSelection;
                }
            }
            return false;
        }
    }
}
