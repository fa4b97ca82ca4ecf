/*
 * Command that zooms the map to the longitudinal section currently shown in the profile editor
 * window. It is enabled only when the base checks pass, a profile manager exists, and the editor
 * dockable window exists and is visible. A click repeats the window check and tells the user when
 * the window is hidden. A missing current profile becomes an information message, and any other
 * failure shows its own message as an error.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using FOG.GraphControls;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using System;

namespace Fog.Extension.LongitudinalProfile
{
    public abstract class ZoomToProfileCommand : FogMxCommand
    {
        protected ZoomToProfileCommand()
        {
            BitmapName = @"Fog.Extension.LongitudinalProfile.res.ZoomToProfile.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"LongitudinalProfile_ZoomToProfileCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.ZOOM_TO_PROFILE_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                // A null window is handled the same way as a hidden one: both lead to the
                // information message below.
                IDockableWindow activeDockableWindow = CurrentProject.Structure.LongitudinalSections.EditorDockableWindow;

                if (activeDockableWindow != null &&
                    activeDockableWindow.IsVisible())
                {
                    try
                    {
                        Extension.ProfileManager.ZoomMapToCurrentLongitudinalSection();
                    }
                    catch (NoCurrentProfileException)
                    {
                        Context.ShowInfoMessage(FOG.Common.Properties.Resources.NO_DATA_IN_LP);
                    }
                }
                else
                {
                    Context.ShowInfoMessage(Resources.LP_WINDOW_IS_INVISIBLE);
                }
            }
            catch (Exception ex)
            {
                Context.ShowErrorMessage(ex.Message);
            }
        }

        protected override bool IsEnabled()
        {
            return base.IsEnabled() && Extension.ProfileManager != null && 
                CurrentProject.Structure.LongitudinalSections.EditorDockableWindow != null && 
                CurrentProject.Structure.LongitudinalSections.EditorDockableWindow.IsVisible();
        }
    }
}
