/*
 * Command that asks the network's level assigner to derive manhole bottom levels from their top
 * levels, passing the command caption. Data that does not apply is reported as information, and
 * any other exception goes through the generic error dialog.
 */
using Fog.Extension.Impl;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System;
using FOG.Extension.Properties;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Project;
using FOG.Project.GUI;
using FOG.Common.Controls;
using FOG.Common;

namespace Fog.Extension.Network.AssignValues
{
    public abstract class LowestLevelFromTopLevelCommand : FogMxCommand
    {
        protected LowestLevelFromTopLevelCommand()
        {
            BitmapName = @"Fog.Extension.Network.AssignValues.res.LowestLevelFromTopLevelCommand.bmp";
            
            ResetCaptionMessageTooltip();
            CommandName = @"Network_LowestLevelFromTopLevelCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.LOWEST_LEVEL_FROM_TOP_LEVEL_COMMAND);
        }
        protected override void OnClicked()
        {
            try
            {
                CurrentProject.Structure.Network.LevelAssignerGui.AdjustManholeBottomLevelToTopLevel(Caption);
            }
            catch (NotApplicableDataException ingoreEx)
            {
                // The exception text is shown unchanged in an information box, not as an error.
                Context.ShowInfoMessage(ingoreEx.Message);
            }
            catch (Exception unexpEx)
            {
                Context.ShowUnknownErrorMessage(unexpEx);
            }
        }

        protected override bool IsEnabled()
        {
            // Unlike the sibling level commands, this does not consult base.IsEnabled(): the
            // command is enabled whenever the current project is being edited.
            return Extension.Editor.IsEditingCurrentProject;
        }
    }
}
