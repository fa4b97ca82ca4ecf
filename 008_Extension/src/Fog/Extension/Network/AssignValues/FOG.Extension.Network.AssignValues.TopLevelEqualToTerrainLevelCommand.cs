/*
 * Adds a COM-visible ArcGIS command that asks the current network's level assigner to set manhole
 * top levels from ground level, passing the command's caption along. It has one caption for every
 * project type and is enabled only while the base check passes and the current project is being
 * edited. Not-applicable data is reported as information and other failures as errors.
 */
using System;
using FOG.Common;
using ESRI.ArcGIS.SystemUI;
using FOG.Extension.Properties;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Project;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.AssignValues
{
    /// <summary>
    /// COM registration locates the class by this GUID and ProgId.
    /// </summary>
    [Guid("6EA40F74-3F43-4db7-95EC-6831FD236236")]
    [ProgId("FOG.Extension.Network.TopLevelEqualToTerrainLevelCommand")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class TopLevelEqualToTerrainLevelCommand : FogMxCommand
    {
        public TopLevelEqualToTerrainLevelCommand()
        {
            base.BitmapName = "FOG.Extension.Network.AssignValues.res.TopLevelEqualToTerrainLevelCommand.bmp";
            base.ResetCategory();
            this.ResetCaptionMessageTooltip();
            this.m_commandName = "Network_TopLevelEqualToTerrainLevelCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            // Only the caption keyed to the project type cast from -1 is registered here.
            base.SetCaptionMessageTooltip((ProjectTypes)(-1), new string[]{
                Properties.Resources.TOP_LEVEL_EQUAL_TO_TERRAIN_LEVEL_COMMAND});
        }

        protected override bool IsEnabled()
        {
            // Unlike the manhole-to-pipe commands, this one is not disabled for EPANET projects.
            return base.IsEnabled() && base.Extension.Editor.IsEditingCurrentProject;
        }

        protected override void OnClicked()
        {
            try
            {
                ILevelAssignerWithGui levelAssignerGui = base.CurrentProject.Structure.Network.LevelAssignerGui;
                levelAssignerGui.AdjustManholeTopLevelToGroundLevel(this.Caption);
            }
            catch (NotApplicableDataException e)
            {
                // Only the message is shown for a not-applicable case.
                base.Context.ShowInfoMessage(e.Message);
            }
            catch (Exception e)
            {
                // Other failures show their full text, stack trace included.
                base.Context.ShowErrorMessage(e.ToString());
            }
        }
    }
}
