/*
 * Command that asks the network's level assigner to set manhole top levels to the ground level,
 * passing its caption. It is enabled only when the base checks pass and the current project is
 * being edited.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Extension.Properties;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Project;
using Fog.Extension.Impl;
using FOG.Project.GUI;
using FOG.Common.Controls;
using FOG.Common;

namespace Fog.Extension.Network.AssignValues
{
    public abstract class TopLevelEqualToTerrainLevelCommand : FogMxCommand
    {
        protected TopLevelEqualToTerrainLevelCommand()
        {
            BitmapName = @"Fog.Extension.Network.AssignValues.res.TopLevelEqualToTerrainLevelCommand.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"Network_TopLevelEqualToTerrainLevelCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.TOP_LEVEL_EQUAL_TO_TERRAIN_LEVEL_COMMAND);
        }
        protected override void OnClicked()
        {
            try
            {
                // Failures are sorted by type: NotApplicableDataException is informational and
                // shows its own message, and anything else uses the generic unknown-error dialog.
                CurrentProject.Structure.Network.LevelAssignerGui.AdjustManholeTopLevelToGroundLevel(Caption);
            }
            catch (NotApplicableDataException ingoreEx)
            {
                Context.ShowInfoMessage(ingoreEx.Message);
            }
            catch (Exception unexpEx)
            {
                Context.ShowUnknownErrorMessage(unexpEx);
            }
        }
        protected override bool IsEnabled()
        {
            // Requiring an active edit session on the current project keeps this command disabled
            // whenever that project is not being edited.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }


    }
}
