/*
 * Simple button that mirrors the longitudinal profile into a page layout element through the
 * profile manager. It is enabled only when the base checks pass and ArcMap's active view is a page
 * layout, meaning the layout view rather than the data view. Any exception while mirroring is
 * replaced by one fixed error message, so the user never sees the original exception text.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.GraphControls;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.GUI;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using System;
using FOG.Project.ExportImport;

namespace Fog.Extension.LongitudinalProfile
{
    public abstract class InsertProfileToLayoutViewCommand : FogMxCommand
    {
        protected InsertProfileToLayoutViewCommand()
        {
            ButtonType = FogButtonTypes.Simple;
            BitmapName = @"Fog.Extension.LongitudinalProfile.res.InsertToLayoutView.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"LongitudinalProfile_InsertProfileToLayoutViewCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.INSERT_PROFILE_TO_LAYOUT_VIEW_COMMAND);
        }
        protected override void OnClicked()
        {
            try
            {
                Extension.ProfileManager.MirrorProfileToLayoutElement();
            }
            catch(Exception)
            {
                Context.ShowErrorMessage(FOG.Common.Properties.Resources.ERROR_CANT_LOAD_LP_TO_VIEW);
                return;
            }
        }
        protected override bool IsEnabled()
        {
            // The active view is read from the application's document through IMxDocument on every
            // enabled check.
            return base.IsEnabled() &&
                ((IMxDocument)Extension.Application.Document).ActiveView is IPageLayout;
        }
    }
}
