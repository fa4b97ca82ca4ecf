/*
 * Command that asks the network's level assigner to set manhole top levels from their bottom
 * levels, the counterpart of the bottom-from-top command, passing its caption. It is enabled only
 * when the base checks pass and the current project is being edited.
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
    public abstract class TopLevelFromLowestLevelCommand : FogMxCommand
    {
        protected TopLevelFromLowestLevelCommand()
        {
            BitmapName = @"Fog.Extension.Network.AssignValues.res.TopLevelFromLowestLevelCommand.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"Network_TopLevelFromLowestLevelCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.TOP_LEVEL_FROM_BOTTOM_LEVEL_COMMAND);
        }
        
        protected override void OnClicked()
        {
            try
            {
                CurrentProject.Structure.Network.LevelAssignerGui.AdjustManholeTopLevelToBottomLevel(Caption);
            }
            catch (NotApplicableDataException ingoreEx)
            {
                // Data that does not apply is reported as information with its own message; every
                // other exception goes to the generic error dialog.
                Context.ShowInfoMessage(ingoreEx.Message);
            }
            catch (Exception unexpEx)
            {
                Context.ShowUnknownErrorMessage(unexpEx);
            }
        }
        protected override bool IsEnabled()
        {
            // The command is disabled outside an edit session on the current project.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }

    }
}
