/*
 * Command that asks the network's level assigner to adjust pipe levels to the manhole levels, the
 * reverse of the manhole-to-pipe command, passing its caption. It is enabled only when the base
 * checks pass and the current project is being edited.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System;
using FOG.Extension.Properties;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Project;
using Fog.Extension.Impl;
using FOG.Project.GUI;
using FOG.Common;
using FOG.Common.Controls;

namespace Fog.Extension.Network.AssignValues
{
    public abstract class PipeLevelEqualToManholeLevelCommand : FogMxCommand
    {
        /// <summary>
        /// The constructor is public while the class is abstract, so in practice only derived
        /// classes can call it.
        /// </summary>
        public PipeLevelEqualToManholeLevelCommand()
        {
            BitmapName = @"Fog.Extension.Network.AssignValues.res.PipeLevelEqualToManholeLevelCommand.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"Network_PipeLevelEqualToManholeLevelCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                   Resources.PIPE_LEVEL_EQUAL_TO_MANHOLE_LEVEL_COMMAND);
        }
        protected override void OnClicked()
        {
            try
            {
                CurrentProject.Structure.Network.LevelAssignerGui.AdjustPipeLevelsToManholeLevels(Caption);
            }
            catch (NotApplicableDataException ingoreEx)
            {
                // Data that does not apply becomes an information box with the exception's
                // message; any other exception goes to the generic error dialog.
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
