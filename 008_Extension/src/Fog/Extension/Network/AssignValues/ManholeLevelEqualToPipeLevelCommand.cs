/*
 * Command that asks the network's level assigner to adjust manhole levels to the pipe levels,
 * passing the command caption. It is enabled only when the base checks pass and the current
 * project is being edited. Data that does not apply shows as information, and any other failure
 * shows as an unknown error.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Extension.Properties;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Project;
using Fog.Extension.Impl;
using FOG.Project.GUI;
using FOG.Common;
using FOG.Common.Controls;

namespace Fog.Extension.Network.AssignValues
{
    public abstract class ManholeLevelEqualToPipeLevelCommand : FogMxCommand
    {
        protected ManholeLevelEqualToPipeLevelCommand()
        {
            BitmapName = @"Fog.Extension.Network.AssignValues.res.ManholeLevelEqualToPipeLevelCommand.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"Network_ManholeLevelEqualToPipeLevelCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.MANHOLE_LEVEL_EQUAL_TO_PIPE_LEVEL_COMMAND);
        }
        protected override void OnClicked()
        {
            try
            {
                // The level assigner does all the work; this method only decides how each failure
                // is reported.
                CurrentProject.Structure.Network.LevelAssignerGui.AdjustManholeLevelsToPipeLevels(Caption);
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
            // Outside an edit session on the current project the command is disabled, so the
            // adjustment only runs while that project is being edited.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }

    }
}
