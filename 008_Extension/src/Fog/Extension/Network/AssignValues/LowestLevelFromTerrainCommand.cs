/*
 * Command that asks the network's level assigner to set manhole bottom levels from the ground
 * level, passing the command caption along. It is enabled only when the base checks pass and the
 * current project is being edited.
 */
using Fog.Extension.Impl;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System;
using FOG.Extension.Properties;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Project;
using FOG.Project.GUI;
using FOG.Common;
using FOG.Common.Controls;

namespace Fog.Extension.Network.AssignValues
{
    public abstract class LowestLevelFromTerrainCommand : FogMxCommand
    {
        protected LowestLevelFromTerrainCommand()
        {
            BitmapName = @"Fog.Extension.Network.AssignValues.res.LowestLevelFromTerrainCommand.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"Network_LowestLevelFromTerrainCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.LOWEST_LEVEL_FROM_TERRAIN_COMMAND);
        }
        protected override void OnClicked()
        {
            try
            {
                // All level changes happen inside LevelAssignerGui; this command only routes the
                // call and reports how it ended.
                CurrentProject.Structure.Network.LevelAssignerGui.AdjustManholeBottomLevelToGroundLevel(Caption);
            }
            catch (NotApplicableDataException ingoreEx)
            {
                // NotApplicableDataException marks data the operation cannot use and is shown as
                // information with its own message; any other exception goes to the generic error
                // dialog.
                Context.ShowInfoMessage(ingoreEx.Message);
            }
            catch (Exception unexpEx)
            {
                Context.ShowUnknownErrorMessage(unexpEx);
            }
        }

        protected override bool IsEnabled()
        {
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }

    }
}
