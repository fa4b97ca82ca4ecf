/*
 * Toolbar command that converts the selected profile element, or a default one, in the page layout
 * into plain graphics. It is enabled only while the map document's active view is a page layout,
 * and shows any failure message to the user.
 */
using System;

using FOG.Interfaces;

using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;

namespace Fog.Extension.LongitudinalProfile
{
    public abstract class ConvertProfileLayoutViewToGraphicsCommand : Fog.Extension.Impl.FogMxCommand
    {
        protected ConvertProfileLayoutViewToGraphicsCommand()
        {
            ButtonType = FogButtonTypes.Simple;

            BitmapName = "Fog.Extension.LongitudinalProfile.res.ConvertProfileLayoutViewToGraphicsCommand.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "LongitudinalProfile_ConvertProfileLayoutViewToGraphicsCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                        FOG.Extension.Properties.Resources.PROFILE_LAYOUT_VIEW_TO_GRAPHICS_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                // The profile manager picks the element; the command only reports errors.
                Extension.ProfileManager.ConvertSelectedOrDefaultProfileElementToGraphics();
            }
            catch (Exception exc)
            {
                Context.ShowErrorMessage(exc.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // In data view the active view is not an IPageLayout, so the command stays disabled
            // there.
            return base.IsEnabled() &&
                    ((IMxDocument)Extension.Application.Document).ActiveView is IPageLayout;
        }
    }
}
