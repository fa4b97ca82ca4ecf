/*
 * Toolbar command that clips the current project's Galmevik rasters. A click hands the project
 * structure to a raster clipper, which does all the work. Validation failures are shown as
 * warnings and any other exception as the generic error message. Because it is flagged as
 * dialog-opening and has no IsEnabled override, availability depends only on its base class.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Utilities;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension._2DTools
{
    [ComVisible(true)]
    [Guid("2D8E8E31-61CD-41F6-86A9-ACB41B059FFE")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DTools.ClipGalmevikRasterCommand")]
    public sealed class ClipGalmevikRasterCommand : FogMxCommand
    {
        public ClipGalmevikRasterCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_ClipGalmevikRasterCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CLIP_GALMEVIK_RASTER);
        }

        protected override void OnClicked()
        {
            try
            {
                // A new clipper is built for each click from the current project structure, so no
                // clipper state is kept between clicks.
                new GalmevikRasterClipper(CurrentProjectStructure).ClipRasters();
            }
            catch (FogValidationException ex)
            {
                Context.ShowWarningMessage(ex.Message);
            }
            catch (Exception e)
            {
                Context.ShowUnknownErrorMessage(e);
            }
        }
    }
}
