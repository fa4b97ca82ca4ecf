/*
 * Simple button that loads the current map selection into the longitudinal profile through the
 * profile manager, with a wait cursor shown meanwhile. It is enabled only when the base checks
 * pass, the project structure has a "Manhole" element and that element has a selection. Any
 * exception is replaced by one fixed error message.
 */
using System;
using FOG.Extension.Properties;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Project;
using FOG.GraphControls;
using Fog.Extension.Impl;
using FOG.Project.GUI;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ArcGisSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace Fog.Extension.LongitudinalProfile
{
    public abstract class LoadToProfileCommand : FogMxCommand
    {
        protected LoadToProfileCommand()
        {
            ButtonType = FOG.Interfaces.FogButtonTypes.Simple;
            BitmapName = @"Fog.Extension.LongitudinalProfile.res.LoadToProfile.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"LongitudinalProfile_LoadToProfileCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.LOAD_TO_PROFILE_COMMAND);
        }
        protected override void OnClicked()
        {
            try
            {
                // The object from the helper is disposed at the end of the using block even when
                // loading throws, and that happens before the catch below runs.
                using (new WaitCursorHelper().Start(false))
                {
                    Extension.ProfileManager.LoadMapSelectionToProfile();
                }
            }
            catch (Exception)
            {
                Context.ShowErrorMessage(FOG.Common.Properties.Resources.ERROR_CANT_LOAD_TO_LP);
                return;
            }
        }
        protected override bool IsEnabled()
        {
            if (base.IsEnabled())
            {
                // A missing "Manhole" element disables the command, and so does an empty manhole
                // selection.
                var manholeElement = CurrentProject.Structure["Manhole"];
                if (manholeElement != null)
                {
                    return manholeElement.IsExistSelection;
                }
            }

            return false;
        }
    }

}
